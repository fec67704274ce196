using System;
using System.Linq;
using System.Reflection;
using Cydaria.HolebaseSI.Model.TaskService.Options;

namespace Cydaria.HolebaseSI.Manager.TaskService.Options.Validation
{
    /// <summary>
    /// Returns an instance of an ITaskOptionsValidator based on the type of the ITaskOptions parameter.
    /// </summary>
    public static class TaskOptionsValidatorFactory
    {
        #region Static Methods

        /// <summary>
        /// Reflectively finds the generic method 'TryGetValidator(out ITaskOptionsValidator validator);'
        /// and checks the return therefore.
        /// </summary>
        /// <param name="options">The options to create the validator for.</param>
        /// <param name="validator">Can be null - out parameter. The validator if found.</param>
        /// <returns>True if the validator is available for the given options.</returns>
        public static bool TryGetValidator(ITaskOptions options, out ITaskOptionsValidator validator)
        {
            // The runtime type of the options picks the validator, so a null options argument
            // throws here.
            var optionsTypeBaseValidatorParameter = options.GetType();

            /*
             * The options type is only known at run time, so the generic
             * TryGetValidator<T> is located and invoked by reflection.
             */
            MethodInfo methodInfo = typeof(TaskOptionsValidatorFactory)
                .GetMethods(BindingFlags.Public | BindingFlags.Static)[1] // 1 = TryGetValidator with Generics param
                .MakeGenericMethod(optionsTypeBaseValidatorParameter);

            // The single slot receives the out parameter's value once the call returns.
            object[] parametersArray = new object[] { null };
            object ret = methodInfo.Invoke(null, parametersArray);
            validator = parametersArray[0] as ITaskOptionsValidator;
            // The return value is boxed, so it is unboxed only when it really is a bool.
            return ret is bool && (bool)ret;
        }

        /// <summary>
        /// Searches the assembly and namespace of ITaskOptionsValidator for the first type that
        /// implements ITaskOptionsValidator of T. If two types match, which one is found depends on
        /// the order the assembly lists its types.
        /// </summary>
        public static bool TryGetValidator<T>(out ITaskOptionsValidator<T> validator) where T : ITaskOptions
        {
            validator = null;

            // The options type that we are trying to find a validating implementation of.
            Type optionsType = typeof(T);

            // The type object of the interface for which we are trying to find an implementing type.
            Type genericBaseValidatorType = typeof(ITaskOptionsValidator<>);

            // A type that implements the interface specialised for the provided options type.
            Type validatingImplementor = null;

            // All types in the same assembly as ITaskOptionsValidator
            Type[] availableTypes = genericBaseValidatorType.Assembly.GetTypes();

            // Going to search for ITaskOptionsValidator<?> implementations, in the same assembly
            foreach (Type availableType in availableTypes)
            {
                // First of a potential number of filters: only allow types in the same namespace
                if (availableType.Namespace != null &&  availableType.Namespace.Equals(genericBaseValidatorType.Namespace))
                {
                    // Theses are all the interface types for the current type.
                    foreach (Type interfaceType in availableType.GetInterfaces())
                    {
                        // Now we are looking for a generic type interface, with the right name
                        if (interfaceType.IsGenericType && interfaceType.Name.Equals(genericBaseValidatorType.Name))
                        {
                            // Now get the generic parameters
                            Type[] genericParameters = interfaceType.GetGenericArguments();

                            // We want the same generic parameter type as the options object
                            if (genericParameters.Any(genericArgument => genericArgument.Equals(optionsType)))
                            {
                                // Only the first match is used, and the outer loop stops at the
                                // check below.
                                validatingImplementor = availableType;
                                break;
                            }
                        }
                    }
                }

                if (validatingImplementor != null)
                {
                    break;
                }
            }
            if (validatingImplementor != null)
            {
                // The validator needs a public parameterless constructor, because
                // Activator.CreateInstance creates it with no arguments.
                validator = (ITaskOptionsValidator<T>) Activator.CreateInstance(validatingImplementor);
            }
            return validator != null;
        }

        #endregion
    }
}
