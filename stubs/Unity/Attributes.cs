// Stand-in for the Unity engine (UnityEngine): inspector attributes and small enums.
using System;

namespace UnityEngine
{
	/// <summary>Hides a field in the inspector (no effect here).</summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}

	/// <summary>Runs a script in the editor too (no effect here).</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute
	{
	}

	/// <summary>Whether SendMessage logs an error when no component has the method.</summary>
	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	/// <summary>The space a transform operation works in.</summary>
	public enum Space
	{
		World,
		Self
	}
}
