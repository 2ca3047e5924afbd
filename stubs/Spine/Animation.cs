// Stand-in for the Spine runtime's Animation (namespace Spine): a named clip with its length.
namespace Spine
{
	public class Animation
	{
		internal string name;
		internal float duration;

		public Animation(string name, float duration)
		{
			this.name = name;
			this.duration = duration;
		}

		public string Name { get { return name; } }

		/// <summary>
		/// values holds keyframes of step floats each, the first being the key's time. Returns the
		/// index of the first key whose time is past target. The callers ensure target lies between
		/// the first and the last key's time.
		/// </summary>
		internal static int binarySearch(float[] values, float target, int step)
		{
			int low = 1, high = values.Length / step - 1;
			while (low < high)
			{
				int mid = (low + high) / 2;
				if (values[mid * step] <= target) low = mid + 1;
				else high = mid;
			}
			return low * step;
		}
	}
}
