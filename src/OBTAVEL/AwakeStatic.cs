using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace OBTAVEL
{
	/// <summary>
	/// Marks a static method that runs once when the game starts.<br/>
	/// With false the method marks its type done itself, through Done.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class AwakeStatic : Attribute
	{
		private static readonly HashSet<Type> done = new HashSet<Type>();
		private readonly bool mark_done;

		public AwakeStatic(bool mark_done = true)
		{
			this.mark_done = mark_done;
		}

		public static void Done(Type type)
		{
			done.Add(type);
		}

		[RuntimeInitializeOnLoadMethod]
		private static void AwakeAll()
		{
			foreach(var type in typeof(AwakeStatic).Assembly.GetTypes())
			{
				foreach(var method in type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				{
					var attribute = method.GetCustomAttribute<AwakeStatic>();
					if(attribute == null || done.Contains(type)) { continue; }
					if(attribute.mark_done) { Done(type); }
					method.Invoke(null, null);
				}
			}
		}
	}
}
