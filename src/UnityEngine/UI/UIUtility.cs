/*
 * Helpers that lift a UI object to the top of its canvas's draw order by searching up the
 * hierarchy for a component.
 */
using UnityEngine;

namespace UnityEngine.UI
{
	public static class UIUtility
	{
		/// <summary>
		/// The reparenting keeps the world position, and moving to the last sibling draws the
		/// object above its siblings.
		/// </summary>
		public static void BringToFront(GameObject go)
		{
			Canvas canvas = FindInParents<Canvas>(go);
			if (canvas != null)
				go.transform.SetParent(canvas.transform, true);

			go.transform.SetAsLastSibling();
		}

		/// <summary>
		/// Checks go itself first and then each ancestor in turn, returning null if go is null or
		/// no match is found.
		/// </summary>
		public static T FindInParents<T>(GameObject go) where T : Component
		{
			if (go == null) return null;
			var comp = go.GetComponent<T>();

			if (comp != null)
				return comp;

			Transform t = go.transform.parent;
			while (t != null && comp == null)
			{
				comp = t.gameObject.GetComponent<T>();
				t = t.parent;
			}
			return comp;
		}
	}
}
