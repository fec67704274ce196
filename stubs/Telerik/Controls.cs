// Stand-in for the Telerik WPF base controls (namespace Telerik.Windows.Controls and the theme and
// animation settings): each control is the nearest standard WPF control with the members that
// parts 015 and 016 use. No theme is drawn: the palette and animation settings are only held.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls.GridView")]

namespace Telerik.Windows.Controls
{
    public class RadControl : Control
    {
    }

    public class RadButton : Button
    {
        /// <summary>
        /// A cancel button only raises Click: unlike a plain Button it does not also close the
        /// dialog window that holds it, so the window's own handlers decide whether it closes.
        /// </summary>
        protected override void OnClick()
        {
            if (IsCancel && Command == null)
                RaiseEvent(new RoutedEventArgs(ClickEvent, this));
            else
                base.OnClick();
        }
    }

    public class RadBusyIndicator : ContentControl
    {
    }

    public class RadDataPager : Control
    {
    }

    public class RadMenuItem : MenuItem
    {
        public static readonly DependencyProperty IsSeparatorProperty =
            DependencyProperty.Register(nameof(IsSeparator), typeof(bool), typeof(RadMenuItem), new PropertyMetadata(false));

        public bool IsSeparator
        {
            get { return (bool)GetValue(IsSeparatorProperty); }
            set { SetValue(IsSeparatorProperty, value); }
        }
    }

    /// <summary>
    /// A context menu that can be shared between elements: <see cref="SetContextMenu"/> makes it the
    /// element's context menu, it remembers the element that was right-clicked, and when it opens
    /// it raises <see cref="ContextMenu.OpenedEvent"/> on that element too, so the event bubbles
    /// through the element's own tree.
    /// </summary>
    public class RadContextMenu : ContextMenu
    {
        public static new readonly DependencyProperty ContextMenuProperty =
            DependencyProperty.RegisterAttached("ContextMenu", typeof(RadContextMenu), typeof(RadContextMenu),
                new PropertyMetadata(null, ContextMenuChanged));

        private DependencyObject _clickedElement;

        public static RadContextMenu GetContextMenu(DependencyObject element)
        {
            return (RadContextMenu)element.GetValue(ContextMenuProperty);
        }

        public static void SetContextMenu(DependencyObject element, RadContextMenu value)
        {
            element.SetValue(ContextMenuProperty, value);
        }

        private static void ContextMenuChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            if (!(sender is FrameworkElement element))
                return;
            element.ContextMenuOpening -= ElementContextMenuOpening;
            element.ContextMenu = args.NewValue as RadContextMenu;
            if (args.NewValue != null)
                element.ContextMenuOpening += ElementContextMenuOpening;
        }

        private static void ElementContextMenuOpening(object sender, ContextMenuEventArgs args)
        {
            var menu = GetContextMenu((DependencyObject)sender);
            if (menu != null)
                menu._clickedElement = args.OriginalSource as DependencyObject;
        }

        /// <summary>The nearest <typeparamref name="T"/> at or above the element that was right-clicked.</summary>
        public T GetClickedElement<T>() where T : FrameworkElement
        {
            for (var d = _clickedElement; d != null; d = d is Visual ? VisualTreeHelper.GetParent(d) : LogicalTreeHelper.GetParent(d))
            {
                if (d is T found)
                    return found;
            }
            return null;
        }

        protected override void OnOpened(RoutedEventArgs e)
        {
            base.OnOpened(e);
            (PlacementTarget as UIElement)?.RaiseEvent(new RoutedEventArgs(OpenedEvent, this));
        }
    }

    public class SelectionChangeEventArgs : RoutedEventArgs
    {
        public SelectionChangeEventArgs(IList<object> removedItems, IList<object> addedItems)
        {
            RemovedItems = removedItems;
            AddedItems = addedItems;
        }

        public IList<object> AddedItems { get; }

        public IList<object> RemovedItems { get; }
    }

    public enum SortingState
    {
        None,
        Ascending,
        Descending,
    }
}

namespace Telerik.Windows.Controls.Windows8Palette
{
    /// <summary>The theme's accent colour; only held, as no theme is drawn.</summary>
    public static class Palette
    {
        public static Color AccentColor { get; set; }
    }
}

namespace Telerik.Windows.Controls.Animation
{
    /// <summary>Switch for the suite's animations; only held, as the stand-in controls animate nothing.</summary>
    public static class AnimationManager
    {
        public static bool IsGlobalAnimationEnabled { get; set; } = true;
    }
}
