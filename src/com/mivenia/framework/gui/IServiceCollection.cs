/*
 * Type-keyed service container that works on plain objects rather than IApplicationService. It
 * registers a given instance, or returns a new one from RegisterNewService, and it checks,
 * fetches, and removes entries by type alone or by type and instance.
 */
using System;

namespace com.mivenia.framework.gui {
	public interface IServiceCollection {
	#region Public Methods (10)

		void RegisterService<TService>(TService serviceInstance);
		TService RegisterNewService<TService>();
		void RegisterService(Type serviceType, Object serviceInstance);
		bool HasService<TService>();
		bool HasService(Type serviceType);
		TService GetService<TService>();
		Object GetService(Type serviceType);
		void UnregisterService<TService>();
		void UnregisterService(Type serviceType);
		void UnregisterService(Type serviceType, Object serviceInstance);

	#endregion Public Methods
	}
}
