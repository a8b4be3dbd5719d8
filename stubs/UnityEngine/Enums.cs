// Stand-in of Unity 4's engine API (enums and attributes), written for this project from Unity's
// documented behaviour. It is not Unity's code. Enum values are Unity's documented numbers.
using System;

namespace UnityEngine
{
	public enum KeyCode
	{
		Escape = 27,
		Q = 113,
		KeypadEnter = 271,
		F1 = 282,
		RightShift = 303,
		LeftShift = 304,
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum RuntimePlatform
	{
		IPhonePlayer = 8,
		Android = 11,
		WP8Player = 20,
	}

	public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public enum AnimationPlayMode { Mix = 2 }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}
}
