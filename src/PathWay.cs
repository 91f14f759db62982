using UnityEngine;

[ExecuteInEditMode]
public class PathWay : MonoBehaviour
{
    public Transform[] nodes;
    public bool isCircular;

    void Start()
    {
        Transform[] children = GetComponentsInChildren<Transform>();
        Transform[] reversed = new Transform[children.Length];
        // GetComponentsInChildren lists the root's own transform first, so after reversing it sits
        // last and is dropped here; for root, A, B the nodes become B, A.
        nodes = new Transform[children.Length - 1];

        for (int i = 0; i < children.Length; i++)
        {
            reversed[children.Length - 1 - i] = children[i];
        }

        for (int j = 0; j < nodes.Length; j++)
        {
            nodes[j] = reversed[j];
        }
    }

    void Update()
    {
        for (int i = 0; i < nodes.Length - 1; i++)
        {
            // Subtracting Vector3.down raises each end one unit, and ExecuteInEditMode makes the
            // magenta segments show in the editor too.
            Debug.DrawLine(nodes[i].position - Vector3.down , nodes[i + 1].position - Vector3.down, Color.magenta);
        }
    }
}
