// Stand-in for the GamePad input asset (GamepadInput.GamePad): sticks and buttons whose values the host or a test
// sets with SetAxis and PressButton (not the asset's API). Not the asset's code.
using System.Collections.Generic;
using UnityEngine;

namespace GamepadInput
{
	public static class GamePad
	{
		public enum Button { A, X }
		public enum Axis { LeftStick, RightStick }
		public enum Index { Any }

		static readonly Dictionary<Axis, Vector2> axes = new Dictionary<Axis, Vector2>();
		static readonly Dictionary<Button, int> downFrame = new Dictionary<Button, int>();

		public static Vector2 GetAxis(Axis axis, Index controlIndex, bool raw = false)
		{
			Vector2 v;
			return axes.TryGetValue(axis, out v) ? v : Vector2.zero;
		}

		public static bool GetButtonDown(Button button, Index controlIndex)
		{
			int f;
			return downFrame.TryGetValue(button, out f) && f == World.frame;
		}

		// Not the asset's API: the stick stays at this value until set again.
		public static void SetAxis(Axis axis, Vector2 value)
		{
			axes[axis] = value;
		}

		// Not the asset's API: GetButtonDown is true during the next frame only.
		public static void PressButton(Button button)
		{
			downFrame[button] = World.frame + 1;
		}
	}
}
