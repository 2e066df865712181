// Stand-in for Prefab Evolution (PrefabEvolution): the component that names the prefab an object was made from.
using UnityEngine;

namespace PrefabEvolution
{
    public class EvolvePrefab : MonoBehaviour
    {
        public GameObject Prefab;
    }
}
