/*
 * A sample graph asset that saves its node list as one string through EditorGraphSerializer.
 * Before saving, nodes become that string; after loading, the list is rebuilt from it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace BitStrap.Examples
{
    public sealed class MyGraph : ScriptableObject, ISerializationCallbackReceiver
    {
        [SerializeField, HideInInspector] string serialized;
        public List<MyGraphNode> nodes = new List<MyGraphNode>();

        void ISerializationCallbackReceiver.OnAfterDeserialize()
        {
            // Match turns a successful result into a list and otherwise yields an empty one, so
            // nodes is never left null after loading.
            nodes = EditorGraphSerializer.Deserialize<MyGraphNode[]>( serialized ).Match( Enumerable.ToList, () => new List<MyGraphNode>() );
        }

        void ISerializationCallbackReceiver.OnBeforeSerialize()
        {
            serialized = EditorGraphSerializer.Serialize( nodes.ToArray() );
        }
    }

    public sealed class MyGraphNode
    {
        public int x, y;
        public int value;
        public MyGraphNode input;
    }
}
