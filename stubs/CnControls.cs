// Stand-in for the CN Controls virtual joystick package: the value that the host's stick set for each axis.
using System.Collections.Generic;

namespace CnControls
{
	public static class CnInputManager
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0; }
		public static void SetAxis(string name, float value) { axes[name] = value; }
	}
}
