/*
 * On Start, turns the mesh inside out by negating each normal and swapping the first two indices
 * of every triangle in every submesh, then gives the result to the MeshCollider.
 */
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
public class ReverseNormals : MonoBehaviour
{
    private void Start()
    {
        var filter = GetComponent(typeof(MeshFilter)) as MeshFilter;
        if (filter != null)
        {
            var mesh = filter.mesh;

            // Inverting normals
            Vector3[] normals = mesh.normals;
            for (int i = 0; i < normals.Length; i++)
            {
                normals[i] = -normals[i];
            }
            mesh.normals = normals;

            // Reversing triangle winding
            for (int i = 0; i < mesh.subMeshCount; i++)
            {
                int[] triangles = mesh.GetTriangles(i);
                for (int j = 0; j < triangles.Length; j += 3)
                {
                    // Swapping two indices, for example (0,1,2) to (1,0,2), reverses the
                    // triangle's winding, so its front face points the other way.
                    int temp = triangles[j];
                    triangles[j] = triangles[j + 1];
                    triangles[j + 1] = temp;
                }
                mesh.SetTriangles(triangles, i);
            }
        }

        GetComponent<MeshCollider>().sharedMesh = filter.mesh;
    }
}
