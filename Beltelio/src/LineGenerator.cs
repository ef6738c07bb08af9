/*
 * Builds a tube mesh along the local positions of this object's children, taken in child order.
 * Points pass through optional stages: resampling, then a per-segment B-spline only when
 * resampling is on, then an optional resample of the spline. At each point the _tubeVertices
 * profile (its x and z only) is placed in a frame square to the segment, and consecutive rings are
 * stitched with quads. Segments listed as gaps get their rings but no faces. GetTubeVertices
 * appends to _indices as it goes, so Generate clears _indices first and then rebuilds the
 * MeshFilter's mesh, every frame when _update is set.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;

[ExecuteAlways]
[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
public partial class LineGenerator : MonoBehaviour
{
    /// <summary>
    /// Cross-section profile: x runs along the side axis and z along the forward axis, while y is
    /// ignored.
    /// </summary>
    [SerializeField]
    private List<Vector3> _tubeVertices = new List<Vector3>();

    /// <summary>
    /// Segment indices (segment k joins point k to point k+1) that get no faces when _gap is on.
    /// </summary>
    [SerializeField]
    private List<int> _gapIndices = new List<int>();

    [SerializeField]
    private bool _splitVertex = false;

    [SerializeField]
    private bool _gap = false;

    [SerializeField]
    private bool _useResample = false;

    [SerializeField]
    private float _resampleDistance = 0.1f;

    [SerializeField]
    private bool _useSpline = false;

    [SerializeField]
    private int _splineDiv = 5;

    [SerializeField]
    private bool _useResampleSpline = false;

    [SerializeField]
    private float _resampleSplineDistance = 0.1f;

    [SerializeField]
    private bool _update = false;

    private Mesh _mesh = null;

    private List<Vector3> _vertices = new List<Vector3>();

    private List<int> _indices = new List<int>();

    private List<Vector3> _calculatedTubeVertices = new List<Vector3>();

    private List<Vector3> _rawPoints = new List<Vector3>();
    private List<Vector3> _resamplePoints = new List<Vector3>();
    private List<Vector3> _splinePoints = new List<Vector3>();
    private List<Vector3> _resampleSplinePoints = new List<Vector3>();

    /// <summary>
    /// 更新処理
    /// </summary>
    private void Update()
    {
        if (_update)
            Generate();
    }

    /// <summary>
    /// Each stage overwrites its own cached list, which GetGapIndices reads afterwards to count
    /// points.
    /// </summary>
    private List<Vector3> GetPoints()
    {
        _rawPoints.Clear();
        for (int i=0; i<transform.childCount; ++i)
        {
            _rawPoints.Add(transform.GetChild(i).localPosition);
        }
        if (!_useResample)
            return _rawPoints;

        _resamplePoints = LineUtil.Resample(_rawPoints, _resampleDistance);
        if (!_useSpline)
            return _resamplePoints;

        _splinePoints.Clear();
        // Each segment's four control points are clamped at the ends, so the first and last points
        // are repeated rather than read out of range.
        for (int i = 0; i < _resamplePoints.Count - 1; i++)
        {
            var segmentPoints = LineUtil.BSpline(new List<Vector3> {
                GetClampedPoint(_resamplePoints, i - 1),
                GetClampedPoint(_resamplePoints, i - 0),
                GetClampedPoint(_resamplePoints, i + 1),
                GetClampedPoint(_resamplePoints, i + 2)
                }, _splineDiv, 3, false);
            // The loop stops after the first segment if that segment alone produced exactly
            // _splineDiv points.
            _splinePoints.AddRange(segmentPoints);
            //俺作エレガントじゃない処理
            if (_splinePoints.Count == _splineDiv)
                break;
        }
        // The last resampled point is appended so the curve reaches the end of the line.
        _splinePoints.Add(_resamplePoints[_resamplePoints.Count - 1]);

        if (_useResampleSpline)
            _resampleSplinePoints = LineUtil.Resample(_splinePoints, _resampleSplineDistance);
        else
            _resampleSplinePoints = _splinePoints;

        return _resampleSplinePoints;
    }

    private static Vector3 GetClampedPoint(List<Vector3> points, int index)
    {
        // Clamps the index, for example -1 gives 0 and Count gives Count-1, so end points repeat.
        return points[Mathf.Clamp(index, 0, points.Count - 1)];
    }

    private List<Vector3> GetTubeVertices()
    {
        _calculatedTubeVertices.Clear();

        var points = GetPoints();

        // Needs at least two points. The side axis stays in the XY plane, square to the segment and
        // on its +x side; a level segment is taken as rising.
        var dir = (points[1] - points[0]).normalized;
        // Example: a segment pointing straight up, (0,1,0), gives side (1,0,0) and forward
        // Cross((1,0,0),(0,1,0)) = (0,0,1).
        var sideDir = new Vector3(Mathf.Abs(dir.y), -dir.x * Mathf.Sign(dir.y), 0).normalized;
        var fwdDir = Vector3.Cross(sideDir, dir);

        for (int i = 0; i < _tubeVertices.Count; i++)
        {
            var v = points[0] +
                sideDir * _tubeVertices[i].x +
                fwdDir * _tubeVertices[i].z;
            _calculatedTubeVertices.Add(v);
        }

        for (int i = 1; i < points.Count; i++)
        {
            dir = (points[i] - points[i - 1]).normalized;
            sideDir = new Vector3(Mathf.Abs(dir.y), -dir.x * Mathf.Sign(dir.y), 0).normalized;
            fwdDir = Vector3.Cross(sideDir, dir);

            var lastCalculatedTubeVerticesCount = _calculatedTubeVertices.Count;
            // With _splitVertex the ring skips the profile's first vertex, so it adds one vertex
            // fewer than the profile holds.
            for (int j = (_splitVertex) ? 1 : 0; j < _tubeVertices.Count; j++)
            {
                var v = points[i] +
                    sideDir * _tubeVertices[j].x +
                    fwdDir * _tubeVertices[j].z;
                _calculatedTubeVertices.Add(v);
            }

            // Without a split, the previous ring's start and end are used, so the loop runs over
            // the previous ring while j+count reaches the ring just added.
            var vertexStart = lastCalculatedTubeVerticesCount - _tubeVertices.Count;
            var vertexEnd = _calculatedTubeVertices.Count - _tubeVertices.Count;
            var tubeVertexCount = _tubeVertices.Count;

            var gapIndices = GetGapIndices();
            if (_gap && gapIndices.Contains(i - 1))
            {
                // The ring has already been added, so a gap leaves vertices in place but adds no
                // faces for segment i-1.
                continue;
            }

            if (_splitVertex)
            {
                for (int j = 0; j < _tubeVertices.Count; ++j)
                {
                    // A second copy of the previous point's ring is built with this segment's
                    // frame.
                    _calculatedTubeVertices.Add(points[i - 1] +
                    sideDir * _tubeVertices[j].x +
                    fwdDir * _tubeVertices[j].z);
                }
                vertexStart = lastCalculatedTubeVerticesCount;
                vertexEnd = _calculatedTubeVertices.Count - _tubeVertices.Count;
                // Integer division, so a profile of 4 gives a stride of 2 between paired vertices.
                tubeVertexCount /= 2;
            }
            AddTubeIndices(vertexStart, vertexEnd, tubeVertexCount);
        }

        return _calculatedTubeVertices;
    }

    private List<int> GetGapIndices()
    {
        var gapIndices = new List<int>();
        if (_gap)
        {
            // Picks the point list of the last stage whose flag is checked first, so the count
            // matches the list the tube was built from.
            var pointCount = (_useResampleSpline)
                ? _resampleSplinePoints.Count :
                (_useSpline)
                    ? _splinePoints.Count
                    : (_useResample)
                        ? _resamplePoints.Count
                        : _rawPoints.Count;

            gapIndices = new List<int>(_gapIndices);
            gapIndices.Add(pointCount - 1);
        }
        return gapIndices;
    }

    /// <summary>
    /// 頂点データを作成する
    /// </summary>
    public void Generate()
    {
        // The old shared mesh is destroyed so that each call does not leave another mesh behind.
        Destroy(GetComponent<MeshFilter>().sharedMesh);
        _indices.Clear();
        List<Vector3> tempVertices = GetTubeVertices();
        _vertices.Clear();
        foreach (var vertex in tempVertices)
        {
            _vertices.Add(vertex);
        }

        _mesh = new Mesh();

        // 32-bit indices let a long or dense tube go past 65535 vertices.
        _mesh.indexFormat = IndexFormat.UInt32;

        _mesh.SetVertices(_vertices);
        _mesh.SetTriangles(_indices.ToArray(), 0);
        _mesh.RecalculateNormals();

        GetComponent<MeshFilter>().sharedMesh = _mesh;
    }

    private void AddTubeIndices(int vertexStart, int vertexEnd, int tubeVertexCount)
    {
        for (int j = vertexStart; j < vertexEnd; j++)
        {
            var next = j + 1;
            // Wraps the ring, so with 4 profile vertices and rings 0–3 and 4–7, j=3 pairs with 0
            // and gives the quad (0,3,7,4).
            if (next == vertexEnd)
                next -= tubeVertexCount;

            AddQuadIndices(
                next, j, j + tubeVertexCount, next + tubeVertexCount
            );
        }
    }

    private void AddTriangleIndices(int i0, int i1, int i2)
    {
        _indices.Add(i0);
        _indices.Add(i1);
        _indices.Add(i2);
    }

    private void AddQuadIndices(int i0, int i1, int i2, int i3)
    {
        AddTriangleIndices(i0, i1, i2);
        // These two triangles share the next to j+count diagonal, and their winding sets which way
        // the faces point.
        AddTriangleIndices(i0, i2, i3);
    }
}
