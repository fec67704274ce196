/*
 * Builds window styles on top of the shared Master.xaml theme. The dictionary is loaded on first
 * request and cached in a static field for later calls.
 */
using Telerik.Windows.Controls;
using System;
using System.Windows;

namespace Cydaria.HoleBASESI_CAD.View.UIUtilities
{
    public static class RadWindowStyleHelperClass
    {
        private static ResourceDictionary _masterResources;

		public static Style GetWindowStyle(Type targetType)
		{
			// If Master.xaml has no Style keyed by the RadWindow type, BasedOn is null and only
			// these setters apply. They turn off closing, hide minimise and maximise, stop
			// resizing, and cap the size at 800 by 600.
			return new Style(targetType)
            {
	            BasedOn = GetMasterResources()[typeof(RadWindow)] as Style,
                Setters =
                    {   
						new Setter(WindowBase.CanCloseProperty, false),
						new Setter(WindowBase.HideMaximizeButtonProperty, true),
						new Setter(WindowBase.HideMinimizeButtonProperty, true),
						new Setter(WindowBase.MaxHeightProperty, 600d),
						new Setter(WindowBase.MaxWidthProperty, 800d),
						new Setter(WindowBase.ResizeModeProperty, ResizeMode.NoResize)
                    }
            };
	    }

        public static ResourceDictionary GetMasterResources()
        {
            if (_masterResources == null)
            {
                _masterResources = new ResourceDictionary();
                _masterResources.Source = new Uri("pack://application:,,,/Cydaria.HoleBASESI_CAD.View;component/Themes/Master.xaml");
            }
            return _masterResources;
        }
    }
}
