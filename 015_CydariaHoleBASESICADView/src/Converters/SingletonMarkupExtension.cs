using System;
using System.Windows.Markup;

namespace Cydaria.HoleBASESI_CAD.View.Converters
{
	/// <summary>
	/// A markup extension that gives XAML, and code through Instance, the one shared instance of
	/// its type.
	/// </summary>
	public abstract class SingletonMarkupExtension<T> : MarkupExtension where T : SingletonMarkupExtension<T>, new()
	{
		public static T Instance { get; } = new T();

		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			return Instance;
		}
	}
}
