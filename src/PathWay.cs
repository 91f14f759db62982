using UnityEngine;

[ExecuteInEditMode]
public class PathWay : MonoBehaviour
{
    public Transform[] nodes;
    public bool isCircular;

    void Start()
    {
        Transform[] o = GetComponentsInChildren<Transform>();
        Transform[] t = new Transform[o.Length];
        nodes = new Transform[o.Length - 1];

        for (int i = 0; i < o.Length; i++)
        {
            t[o.Length - 1 - i] = o[i];
        }

        o = t;

        for (int j = 0; j < nodes.Length; j++)
        {
            nodes[j] = o[j];
        }
    }

    void Update()
    {
        for (int i = 0; i < nodes.Length - 1; i++)
        {
            Debug.DrawLine(nodes[i].position - Vector3.down , nodes[i + 1].position - Vector3.down, Color.magenta);
        }
    }
}
