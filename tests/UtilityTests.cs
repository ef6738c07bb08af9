/*
 * Exercises the shared helper extensions and utilities: Transform and GameObject helpers, list and
 * array helpers, and Ease interpolation. It also covers the math, raycast, position, rigidbody,
 * time and joint helpers, DebugUtil logging, LineUtil resampling and B-splines, LineGenerator's
 * tube mesh, and ResourcesUtil file lists and prefab loading. Each test builds its own objects and
 * checks the helper's results against hand-worked values. The resource tests swap Resources.root
 * or register a prefab, and restore the root in finally.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class UtilityTests : EngineTest
{
    /// <summary>
    /// An empty component used only to be found, added and counted.
    /// </summary>
    private class Marker : MonoBehaviour { }

    [Fact]
    public void ComponentHelpersMoveFindAndTagTheHierarchy()
    {
        var root = new GameObject("root");
        var child = new GameObject("child");
        child.transform.SetParent(root.transform);
        var marker = child.AddComponent<Marker>();
        // Root scale 2 doubles the child's local y of 1, so with root x at 1 the child sits at (1,
        // 2, 0).
        root.transform.SetLocalScale(2f);
        root.transform.SetPositionX(1f);
        child.transform.SetLocalPositionY(1f);

        Assert.Equal(new Vector3(1f, 2f, 0f), child.transform.GetPosition());
        Assert.Same(marker, root.transform.Get<Marker>());
        Assert.Same(marker, root.transform.Find<Marker>("child"));
        // Has is false even though the child has a Marker, while Get and Find reach it in the
        // child.
        Assert.False(root.transform.Has<Marker>());
        Assert.Same(marker, child.transform.GetOrAdd<Marker>());
        var seen = new List<int>();
        // The visit covers root then child, at indices 0 and 1.
        root.transform.ForEach<Transform>((t, i) => seen.Add(i));
        Assert.Equal(new[] { 0, 1 }, seen);

        root.transform.SetTagRecursive("Player");
        root.transform.SetLayerRecursive(9);
        Assert.Equal("Player", child.tag);
        Assert.Equal(9, child.layer);

        // child == null uses Unity's overloaded equality for destroyed objects, and the child
        // count is already 0 right after the call.
        root.transform.DestroyChildren();
        Assert.True(child == null);
        Assert.Equal(0, root.transform.childCount);
    }

    [Fact]
    public void GameObjectHelpersDoWhatTheirComponentTwinsDo()
    {
        var go = new GameObject("go");
        var child = new GameObject("child");
        child.transform.SetParent(go.transform);
        go.SetPosition(1f, 2f, 3f);
        // SetPosition (1, 2, 3) then AddPositionX 1 gives (2, 2, 3).
        go.AddPositionX(1f);
        // Scaling only X and Y leaves z at 1.
        go.SetLocalScaleXY(3f);
        go.SetRotationEulerY(90f);

        Assert.Equal(new Vector3(2f, 2f, 3f), go.GetPosition());
        Assert.Equal(new Vector3(3f, 3f, 1f), go.GetLocalScale());
        Assert.Equal(90f, go.GetRotation().eulerAngles.y, 3);
        Assert.False(go.HasComponent<Marker>());
        var marker = GameObjectExtension.GetOrAddComponent<Marker>(go);
        Assert.True(go.HasComponent<Marker>());
        Assert.Same(marker, GameObjectExtension.GetOrAddComponent<Marker>(go));
        Assert.Same(child.transform, go.Find("child"));
        var names = new List<string>();
        // ForEach visits the object itself, then its child.
        go.ForEach(t => names.Add(t.name));
        Assert.Equal(new[] { "go", "child" }, names);

        go.DestroyChildren();
        Assert.True(child == null);
    }

    [Fact]
    public void ListAndArrayHelpersVisitWithIndexAndPick()
    {
        var list = new List<string> { "a", "b" };
        var visited = new List<string>();
        list.ForEach((s, i) => visited.Add(s + i));
        Assert.Equal(new[] { "a0", "b1" }, visited);
        Assert.True(list.Has("b"));
        Assert.Contains(list.GetRandom(), list);
        // An empty list gives null rather than throwing.
        Assert.Null(new List<string>().GetRandom());

        var array = new[] { new GameObject("x"), null, new GameObject("y") };
        Assert.Equal(2, array.IndexOf(g => g.name == "y"));
        // The predicate guards against the null entry itself.
        Assert.Equal("x", array.Find(g => g != null && g.name == "x").name);
    }

    private class Runner : MonoBehaviour { }

    [Fact]
    public void EaseReportsProgressEachFrameEndingAtOne()
    {
        // Runner is an empty host for StartCoroutine.
        var runner = new GameObject("runner").AddComponent<Runner>();
        var values = new List<float>();
        PlayerLoop.RunFrame();
        // A duration of 2.5 frame steps reports on three frames: the values rise from above 10,
        // and the last is exactly the end value 20.
        runner.StartCoroutine(Ease.CoLerp(2.5f * PlayerLoop.frameStep, 10f, 20f, values.Add));
        PlayerLoop.RunFrames(5);

        Assert.Equal(3, values.Count);
        Assert.Equal(20f, values[2]);
        Assert.True(values[0] > 10f && values[0] < values[1]);
        // A rate of 10 over a 1/60 s step moves a quarter of the way.
        Assert.Equal(0.25f, Ease.FixedLerp(Vector3.zero, Vector3.one, 10f, 1f / 60f).x, 3);
        // Without a delta time the frame's own is taken.
        Assert.Equal(Ease.FixedLerp(0f, 1f, 0.5f, Time.deltaTime), Ease.FixedLerp(0f, 1f, 0.5f));
        Assert.True(Ease.FixedLerp(Vector3.zero, Vector3.one, 0.5f).x > 0f);
        var turn = Quaternion.Euler(0f, 90f, 0f);
        Assert.True(Ease.FixedLerp(Quaternion.identity, turn, 0.5f).y > 0f);
        Assert.True(Ease.FixedSlerp(Quaternion.identity, turn, 0.5f).y > 0f);
    }

    [Fact]
    public void MathHelpersComputeTheirFormulas()
    {
        // 5 is halfway through 0..10, so it maps halfway through 100..200, to 150.
        Assert.Equal(150f, MathUtil.Remap(5f, 0f, 10f, 100f, 200f));
        Assert.Equal(new Vector3(1f, 5f, 0f), MathUtil.ClampMinY(new Vector3(1f, 2f, 0f), 5f));
        // A ray from (0, 10, 5) straight down meets the plane through the origin with an upward
        // normal at (0, 0, 5).
        Assert.Equal(new Vector3(0f, 0f, 5f), RaycastUtil.Plane(new Vector3(0f, 10f, 5f), Vector3.down, Vector3.zero, Vector3.up));

        var rect = new GameObject("rect", typeof(RectTransform)).GetComponent<RectTransform>();
        rect.sizeDelta = new Vector2(1080f, 1920f);
        // The centre of a 1080 by 1920 rect is canvas local (0, 0).
        Assert.Equal(Vector2.zero, PositionUtil.ScreenPositionToCanvasOverlayLocalPosition(rect, new Vector2(540f, 960f)));
        // A world point is taken to the screen before it is measured from the rect.
        var camera = new GameObject("camera").AddComponent<Camera>();
        rect.position = new Vector3(1f, 2f, 0f);
        Assert.Equal(Vector2.zero, PositionUtil.WorldPositionToCanvasScreenLocalPosition(camera, rect, new Vector2(1f, 2f)));

        var body = new GameObject("body").transform;
        var torque = RigidbodyUtil.TorqueSpring(body, Vector3.right);
        Assert.Equal(-90f * Mathf.Deg2Rad * 5f, torque.z, 3);

        TimeUtil.SetTimeScale(0.5f);
        // Halving the time scale halves the fixed step: 0.02 s becomes 0.01 s.
        Assert.Equal(0.01f, Time.fixedDeltaTime, 5);

        var joint = new GameObject("joint").AddComponent<ConfigurableJoint>();
        joint.xDrive = new JointDrive { maximumForce = 7f };
        // SetXDrive sets spring 3 and damper 4, the damper call then replaces 4 with 5, and the
        // maximum force of 7 is kept.
        joint.SetXDrive(3f, 4f);
        joint.SetXDrivePositionDamper(5f);
        Assert.Equal(new JointDrive { positionSpring = 3f, positionDamper = 5f, maximumForce = 7f }, joint.xDrive);
    }

    [Fact]
    public void DebugUtilLogsTheListInOneEntry()
    {
        var logs = new List<string>();
        Application.LogCallback callback = (text, stack, type) => logs.Add(text);
        Application.logMessageReceived += callback;
        DebugUtil.Log(new List<float> { 1f, 2f }, "values");
        Application.logMessageReceived -= callback;

        // The label and each value each end with a newline, all in one log entry.
        Assert.Equal(new[] { "values\n1\n2\n" }, logs);
    }

    [Fact]
    public void LinesAreResampledAndSmoothed()
    {
        // The half step left over from the first segment carries into the second one; each point
        // comes once, the last one too when a step lands on it.
        var points = LineUtil.Resample(new List<Vector3> { Vector3.zero, new Vector3(0.5f, 0f, 0f), new Vector3(3f, 0f, 0f) }, 1f);
        Assert.Equal(new[] { 0f, 1f, 2f, 3f }, points.ConvertAll(p => p.x));
        // A step that lands on a segment's end keeps that end, and the next step counts from it.
        points = LineUtil.Resample(new List<Vector3> { Vector3.zero, new Vector3(0.5f, 0f, 0f), Vector3.right, new Vector3(2.5f, 0f, 0f) }, 1f);
        Assert.Equal(new[] { 0f, 1f, 2f, 2.5f }, points.ConvertAll(p => p.x));

        // Six output points are asked for from four control points; with two points and a count of
        // 0 the result is empty.
        var spline = LineUtil.BSpline(new List<Vector3> { Vector3.zero, Vector3.up, Vector3.right, Vector3.one }, 6, 3, false);
        Assert.Equal(6, spline.Count);
        Assert.Empty(LineUtil.BSpline(new List<Vector3> { Vector3.zero, Vector3.up }, 0, 3, false));
    }

    [Fact]
    public void LineGeneratorBuildsATubeFromItsChildren()
    {
        var go = new GameObject("line");
        // The object stays inactive until the private three-vertex cross-section is set, so
        // activation already sees it.
        go.SetActive(false);
        var generator = go.AddComponent<LineGenerator>();
        for (int i = 0; i < 3; i++)
        {
            var point = new GameObject("p" + i);
            // The position below uses integer i / 2, giving points (0, 0), (0, 1) and (1, 1).
            point.transform.SetParent(go.transform);
            // The last segment is level.
            point.transform.localPosition = new Vector3(i / 2, Mathf.Min(i, 1), 0f);
        }
        typeof(LineGenerator).GetField("_tubeVertices", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .SetValue(generator, new List<Vector3> { new Vector3(1, 0, 0), new Vector3(0, 0, 1), new Vector3(-1, 0, 0) });
        go.SetActive(true);
        generator.Generate();

        var mesh = go.GetComponent<MeshFilter>().sharedMesh;
        // Three points times three ring vertices make 9 vertices; two segments of three quads, two
        // triangles each and three indices per triangle make 36 indices.
        Assert.Equal(9, mesh.vertexCount);
        Assert.Equal(2 * 3 * 2 * 3, mesh.triangles.Length);
        Assert.Equal(9, mesh.normals.Length);
        Assert.All(mesh.normals, n => Assert.Equal(1f, n.magnitude, 3));
        // A quad's two triangles share its next to j + count diagonal.
        Assert.Equal(new[] { 1, 0, 3, 1, 3, 4 }, mesh.triangles[..6]);
    }

    [Fact]
    public void FileListsRoundTripThroughResources()
    {
        var levels = Path.Combine(folder, "Resources", "Levels");
        Directory.CreateDirectory(Path.Combine(levels, "sub"));
        // Two level files are written, one of them in a subfolder, plus a .meta file.
        File.WriteAllText(Path.Combine(levels, "a.json"), "{}");
        File.WriteAllText(Path.Combine(levels, "sub", "b.json"), "{}");
        File.WriteAllText(Path.Combine(levels, "b.json.meta"), "");
        var saved = Resources.root;
        Resources.root = Path.Combine(folder, "Resources");
        try
        {
            ResourcesUtil.SaveFileLists(levels);
            var data = ResourcesUtil.LoadFileLists("Levels");
            data.names.Sort();
            // Names are listed without extension and with their subfolder path, and the .meta file
            // is left out.
            Assert.Equal(new[] { "a", "sub/b" }, data.names);
        }
        finally
        {
            // The root is restored even if an assertion fails.
            Resources.root = saved;
        }
    }

    [Fact]
    public void ResourcesUtilInstantiatesRegisteredPrefabsUnderAParent()
    {
        var prefab = new GameObject("Enemy");
        prefab.AddComponent<Marker>();
        // Registering makes the object loadable at that path.
        Resources.Register("Prefabs/Enemy", prefab);
        var parent = new GameObject("parent");

        var copy = ResourcesUtil.Instantiate("Prefabs/Enemy", parent);
        var marker = ResourcesUtil.Instantiate<Marker>("Prefabs/Enemy", parent.transform);

        Assert.Equal(parent.transform, copy.transform.parent);
        Assert.NotSame(prefab, copy);
        Assert.NotNull(copy.GetComponent<Marker>());
        Assert.Equal(parent.transform, marker.transform.parent);
        // Load returns the registered object itself, while Instantiate makes copies under the
        // parent.
        Assert.Same(prefab, ResourcesUtil.Load<GameObject>("Prefabs/Enemy"));
    }
}
