#if UNITY_EDITOR
using UnityEditor;
#endif
using UnityEngine;

public class SaveMeshAsset : MonoBehaviour
{
    [SerializeField] private string _path = "Assets/Main/Test/Mesh001.asset";

    [ContextMenu("メッシュの保存")]
    public void MakeMesh()
    {
#if UNITY_EDITOR
        var orgMesh = this.GetComponent<MeshFilter>().sharedMesh;
        Mesh copyMesh = Instantiate(orgMesh);
        AssetDatabase.CreateAsset(copyMesh, _path);
#endif
    }
}
