// Stand-in for Zenject, the dependency-injection library, which no registry serves: only the members this project calls.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Zenject {

    [AttributeUsage(AttributeTargets.Field)]
    public class InjectAttribute : Attribute {
        public object Id { get; set; }
    }

    public class LazyInject<T> {
        private readonly Lazy<T> Lazy;

        public LazyInject(DiContainer container, object id) {
            Lazy = new Lazy<T>(() => container.Resolve<T>(id));
        }

        public T Value {
            get { return Lazy.Value; }
        }
    }

    public class DiContainer {
        private readonly Dictionary<(Type, object), object> Instances = new Dictionary<(Type, object), object>();

        public void BindInstance<TContract>(TContract instance, object id = null) {
            // Binding the same contract and id again replaces the instance here; Zenject keeps
            // both, so a single Resolve then throws.
            Instances[(typeof(TContract), id)] = instance;
        }

        public void Unbind<TContract>(object id) {
            Instances.Remove((typeof(TContract), id));
        }

        public TContract Resolve<TContract>(object id = null) {
            return (TContract)Resolve(typeof(TContract), id);
        }

        private object Resolve(Type contract, object id) {
            if (!Instances.TryGetValue((contract, id), out var instance)) {
                // A missing binding throws InvalidOperationException here, where Zenject throws
                // ZenjectException.
                throw new InvalidOperationException($"Unable to resolve {contract.Name} with id '{id}'");
            }
            return instance;
        }

        public void Inject(object target) {
            const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var type = target.GetType(); type != null; type = type.BaseType) {
                foreach (var field in type.GetFields(Fields)) {
                    var inject = field.GetCustomAttribute<InjectAttribute>();
                    if (inject == null) {
                        continue;
                    }
                    var isLazy = field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof(LazyInject<>);
                    field.SetValue(target, isLazy ? Activator.CreateInstance(field.FieldType, this, inject.Id) : Resolve(field.FieldType, inject.Id));
                }
            }
        }
    }
}
