/*
 * Two button-driven samples that deactivate the parent object and then look upward for a Rigidbody
 * with the include-inactive flag set. One uses ComponentExtensions and the other
 * GameObjectExtensions.
 */
using UnityEngine;

namespace BitStrap.Examples
{

    public class ComponentExtensionsExample : MonoBehaviour
    {

        [Button]
        public void GetComponentInParentIncludingInactive()
        {
            // This needs a parent; at the root transform.parent is null and the call throws.
            transform.parent.gameObject.SetActive(false);
            Debug.LogFormat( "Found component '{0}'", ComponentExtensions.GetComponentInParent<Rigidbody>( this, true ) );
        }

    }

    public class GameObjectExtensionsExample : MonoBehaviour
    {

        [Button]
        public void GetComponentInParentIncludingInactive()
        {
            transform.parent.gameObject.SetActive(false);
            Debug.LogFormat( "Found component '{0}'", GameObjectExtensions.GetComponentInParent<Rigidbody>( gameObject, true ) );
        }

    }

}
