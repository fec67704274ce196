/*
 * Wraps an ICommand so it can execute only when the current user meets an optional role
 * requirement and an optional sysadmin requirement. The result is cached in
 * CurrentUserHasPermission. The cache is recomputed whenever either requirement changes and on
 * UserChanged and ProjectChanged. Those events are subscribed through WeakEventManager, so the
 * event sources do not keep the decorator alive. CanExecute combines the cached flag with
 * ServiceLocator initialisation and the wrapped command's own check.
 */
using Cydaria.HolebaseSI.Manager.Events;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Project;
using Cydaria.HolebaseSI.Model.Auth;
using System;
using System.Windows;
using System.Windows.Input;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Common.Commands
{
	/// <summary>
	/// Provides access to the command, but only if the current user has the selected role.
	/// </summary>
	public class SecurityRoleCommandDecorator : CommandDecorator
	{
		private AuthRole _requiredSecurityRole;
		private bool _sysAdminAccessOnly;
		private bool _currentUserHasPermission;

		public SecurityRoleCommandDecorator(ICommand iCommand)
			: base(iCommand)
		{
			WeakEventManager<HBEventManager, EventArgs>.AddHandler(
				ServiceLocator.Events, "UserChanged", UserChangedHandler);
			WeakEventManager<ProjectManager, EventArgs>.AddHandler(
				ServiceLocator.Manager.Project, "ProjectChanged", ProjectChangedHandler);
			// Computing at construction makes the flag valid before any event fires. With no role
			// and SysAdminAccessOnly false it is true without querying Auth.
			RefreshCurrentUserHasPermission();
		}

		public AuthRole RequiredSecurityRole
		{
			get
			{
				return _requiredSecurityRole;
			}
			set
			{
				// The comparison is by reference, so an equal but distinct AuthRole instance still
				// triggers a refresh.
				if (!ReferenceEquals(_requiredSecurityRole, value))
				{
					_requiredSecurityRole = value;
					RefreshCurrentUserHasPermission();
				}
			}
		}

		public bool SysAdminAccessOnly
		{
			get { return _sysAdminAccessOnly; }
			set
			{
				if (value != _sysAdminAccessOnly)
				{
					_sysAdminAccessOnly = value;
					RefreshCurrentUserHasPermission();
				}
			}
		}

		public bool CurrentUserHasPermission
		{
			get { return _currentUserHasPermission; }
			private set
			{
				if (_currentUserHasPermission != value)
				{
					_currentUserHasPermission = value;
					RaisePropertyChanged(() => CurrentUserHasPermission);
				}
			}
		}

		private void RefreshCurrentUserHasPermission()
		{
			// A null role or a false SysAdminAccessOnly waives only its own check, and both checks
			// must pass.
			bool hasRequiredRole = _requiredSecurityRole == null || ServiceLocator.Manager.Auth.CurrentUserHasRole(_requiredSecurityRole);
			bool hasSysAdmin = !_sysAdminAccessOnly || ServiceLocator.Manager.Auth.CurrentUserIsSysAdmin();
			CurrentUserHasPermission = hasRequiredRole && hasSysAdmin;
		}

		public override bool CanExecute(object parameter)
		{
			return ServiceLocator.IsInitalised && _currentUserHasPermission && base.CanExecute(parameter);
		}

		private void UserChangedHandler(object sender, EventArgs args)
		{
			RefreshCurrentUserHasPermission();
		}

		private void ProjectChangedHandler(object sender, EventArgs args)
		{
			RefreshCurrentUserHasPermission();
		}
	}
}
