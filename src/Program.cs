/*
 * Resets devices matching the first "-d" argument by running a devcon executable picked by OS
 * bitness: it disables them, waits, then re-enables them through one recursive call.
 */
namespace DeviceFixer
{
	using System;
	using System.Diagnostics;
	using System.IO;
	using System.Linq;
	using System.Windows.Forms;

	class Program
	{
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			// Sets the working directory to the executable's folder so the relative devcon name
			// resolves there.
			Environment.CurrentDirectory = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
			string descriptor = "";
			foreach (var arg in args.Where(arg => arg.StartsWith("-d", StringComparison.InvariantCultureIgnoreCase)))
			{
				descriptor = arg.Remove(0, "-d".Length);
				break;
			}
			// Once wrapped in quotes, this quotes each space-separated id separately, e.g. a b
			// becomes "a" "b".
			ResetDevices(descriptor.Trim().Replace(" ", "\" \""));
		}

		private static void ResetDevices(string descriptor, bool enable = false)
		{
			var process = new Process
			              	{
			              		StartInfo = new ProcessStartInfo("devcon" + (Environment.Is64BitOperatingSystem ? "64" : "86") + ".exe", string.Format("{0} \"{1}\"", enable ? "enable" : "disable", descriptor))
			              		{
			              			CreateNoWindow = true,
			              			UseShellExecute = false
			              		}
			              	};
			process.Start();
			process.WaitForExit();
			if (!enable)
			{
				ResetDevices(descriptor, true);
			}
		}
	}
}
