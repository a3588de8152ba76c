// Stand-in for the shared parts of the Infragistics controls (no registry serves them here):
// a list of keyed items, the appearance and the enums that src/ names.
using System.Collections.Generic;

namespace Infragistics.Shared
{
	/// <summary>An item that a keyed list finds by its key.</summary>
	public interface IKeyedItem
	{
		string Key { get; }
	}

	/// <summary>A list whose items are also found by key; an unknown key gives null.</summary>
	public class KeyedList<T> : List<T> where T : class, IKeyedItem
	{
		public T this[string key]
		{
			get { return this.Find(delegate(T item) { return item.Key == key; }); }
		}
	}
}

namespace Infragistics.Win
{
	/// <summary>Appearance of a tool or button: Image is an index into the owner's image list.</summary>
	public class Appearance
	{
		public object Image { get; set; }
	}

	public enum DefaultableBoolean { Default, True, False }

	public enum UIElementBorderStyle { Default, None, Solid, Inset, Raised }
}
