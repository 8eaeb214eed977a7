/*
 * Static access to a dependency-injection ServiceProvider. SetLocatorProvider stores the root
 * provider. After that, each read of Current wraps it in a new locator, and GetInstance resolves
 * services from that provider.
 */
using Microsoft.Extensions.DependencyInjection;
using System;

namespace RALNOZA.Utils
{
    public class ServiceLocator
    {
        private static ServiceProvider _serviceProvider;

        private ServiceProvider _currentServiceProvider;
        public static ServiceLocator Current
        {
            get
            {
                // If SetLocatorProvider was never called, the wrapped provider is null and
                // GetInstance throws.
                return new ServiceLocator(_serviceProvider);
            }
        }

        public static void SetLocatorProvider(ServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
        }

        public ServiceLocator(ServiceProvider currentServiceProvider)
        {
            _currentServiceProvider = currentServiceProvider;
        }

        public object GetInstance(Type serviceType)
        {
            // GetService returns null when the service type is not registered.
            return _currentServiceProvider.GetService(serviceType);
        }

        public TService GetInstance<TService>()
        {
            return _currentServiceProvider.GetService<TService>();
        }
    }
}
