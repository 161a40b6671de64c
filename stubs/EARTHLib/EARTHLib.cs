/*
 * Stand-in for the Google Earth COM interop (EARTHLib); Google Earth itself is a host program and is
 * not rebuilt. It holds only what MainForm calls. Creating ApplicationGEClass stands for starting
 * Google Earth, and SetCamera reports the camera it was given; each writes one line to standard
 * output, so a run shows what the program computed.
 */
using System;
using System.Globalization;

namespace EARTHLib
{
	public interface CameraInfoGE
	{
		double FocusPointLatitude { get; set; }
		double FocusPointLongitude { get; set; }
		double Range { get; set; }
		double Tilt { get; set; }
		double Azimuth { get; set; }
	}

	public class CameraInfoGEClass : CameraInfoGE
	{
		public double FocusPointLatitude { get; set; }
		public double FocusPointLongitude { get; set; }
		public double Range { get; set; }
		public double Tilt { get; set; }
		public double Azimuth { get; set; }
	}

	public interface IApplicationGE
	{
		void SetCamera(CameraInfoGE camera, double speed);
	}

	public class ApplicationGEClass : IApplicationGE
	{
		public ApplicationGEClass()
		{
			Console.WriteLine("EARTHLib stand-in: Google Earth started");
		}

		public void SetCamera(CameraInfoGE camera, double speed)
		{
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture,
				"EARTHLib stand-in: SetCamera latitude={0} longitude={1} range={2} tilt={3} azimuth={4} speed={5}",
				camera.FocusPointLatitude, camera.FocusPointLongitude, camera.Range, camera.Tilt, camera.Azimuth, speed));
		}
	}
}
