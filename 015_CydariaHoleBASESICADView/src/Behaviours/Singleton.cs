/*
 * Gives each concrete type one shared instance, created by the static constructor before Instance
 * is first read.
 */
namespace Cydaria.HoleBASESI_CAD.View.Behaviours
{
	public abstract class Singleton<TSingleton> where TSingleton : class, new()
	{
		private static TSingleton _instance;

		static Singleton()
		{
			_instance = new TSingleton();
		}

		protected Singleton()
		{
		}

		public static TSingleton Instance
		{
			get { return _instance; }
		}
	}
}
