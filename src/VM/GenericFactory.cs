/*
 * Holds the process-wide container that PCGameController.Awake assigns, plus helpers to create,
 * inject and bind a child object under a contract and id, and to remove such a binding.
 */
using UnityEngine;
using Zenject;

namespace VM {

    public static class GenericFactory {
        public static DiContainer Container;

        /// <summary>
        /// The parent is set and injection done before binding, so the instance's [Inject] fields
        /// are filled before anyone resolves it. Container must already be assigned.
        /// </summary>
        public static T CreateAndBindWithId<T, TContract>(VMScriptableObject parent, object id) where T : VMScriptableObject, TContract {
            var instance = ScriptableObject.CreateInstance<T>();
            instance.SetParent(parent);
            Container.Inject(instance);
            Container.BindInstance<TContract>(instance, id);
            return instance;
        }

        public static void UnbindId<TContract>(object id) {
            Container.Unbind<TContract>(id);
        }
    }
}
