/*
 * Adds nothing to VMScriptableObject; PCGameManager derives from it.
 */
namespace VM {

    public class VMSerializableScriptableObject : VMScriptableObject {
    }
}
