using System.Collections.Generic;
using System.Linq;

namespace OBTAVEL
{
	public interface IOrderedView
	{
		void OnVisibilityChanged(bool visible);
	}

	/// <summary>
	/// Of the registered views only those with the highest order are visible; equal orders show
	/// together.
	/// </summary>
	public static class OrderedViewsManager
	{
		private static readonly Dictionary<IOrderedView, int> views = new Dictionary<IOrderedView, int>();

		public static void AddView(IOrderedView view, int order)
		{
			views[view] = order;
			Notify();
		}

		public static void RemoveView(IOrderedView view)
		{
			if(views.Remove(view)) { Notify(); }
		}

		private static void Notify()
		{
			if(views.Count == 0) { return; }
			int top = views.Values.Max();
			foreach(var view in views.ToArray()) { view.Key.OnVisibilityChanged(view.Value == top); }
		}
	}
}
