/*
 * Defines the plugin contract: a subclass supplies a Title and handlers for saving, loading and
 * creating a row, and may override bulk update. HBSIPluginException carries an action telling the
 * caller whether to log a warning or treat it as a validation error. Version, file name and
 * directory come from the assembly of the concrete subclass.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Cydaria.HoleBASESI.HBSIPluginInterface
{
	public enum HBSIExceptionAction
	{
		LogWarning,
		ValidationError
	}

	public class HBSIPluginException : Exception
	{
		public HBSIExceptionAction Action
		{
			get;
			private set;
		}

		public HBSIPluginException(string message, HBSIExceptionAction action)
			: base(message)
		{
			Action = action;
		}

		public HBSIPluginException(string message, HBSIExceptionAction action, Exception innerException)
			: base(message, innerException)
		{
			Action = action;
		}
	}

	public abstract class HBSIPlugin
	{
		public abstract string Title
		{
			get;
		}

		public abstract void OnSave(HBSIDataRow dataRow, List<HBSIDataRow> itemsToPersist);

		public abstract void OnLoad(HBSIDataRow dataRow);

		public abstract void OnCreate(HBSIDataRow dataRow);

		/// <summary>
		/// Static and shared by all plugins. HBSIPluginActionException logs through it in its
		/// constructor, so this must be set before one is created.
		/// </summary>
		public static IHBSIActions Actions
		{
			get;
			set;
		}

		public Version Version
		{
			get
			{
				return this.GetType().Assembly.GetName().Version;
			}
		}

		public string FileName
		{
			get
			{
				UriBuilder uri = new UriBuilder(this.GetType().Assembly.CodeBase);
				return System.IO.Path.GetFileName(Uri.UnescapeDataString(uri.Path));
			}
		}

		/// <summary>
		/// Gets directory name of the assembly which defines this plugin
		/// </summary>
		public string DirectoryName
		{
			get
			{
				UriBuilder uri = new UriBuilder(this.GetType().Assembly.CodeBase);
				return System.IO.Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
			}
		}

		public virtual void OnBulkUpdate(HBSIDataTable dataCollection)
		{
		}

		/// <summary>
		/// By default this forwards to the one-argument overload, which does nothing unless it is
		/// overridden.
		/// </summary>
		public virtual void OnBulkUpdate(HBSIDataTable dataCollection, List<HBSIDataRow> itemsToPersist)
		{
			this.OnBulkUpdate(dataCollection);
		}
	}
}
