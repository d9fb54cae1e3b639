/*
 * Edits and previews one TrackChunk in the editor. InitFromChunk moves this object to the chunk's
 * pose and rebuilds child marker objects for the start position and for each waypoint, and the
 * gizmo methods trace the chunk's interpolated waypoints. Outside play mode, Update calls
 * DrawTrack every frame. DrawTrack fills three builders from the chunk's generators (road surface,
 * shoulders with sidewalls, and roof shoulders) and submits each non-empty mesh with
 * Graphics.DrawMesh at the chunk's position and rotation. DrawTrack is static and takes its meshes
 * and builders as arguments, so it keeps no state of its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[ExecuteInEditMode]
public class TrackChunkEditorBehavior : MonoBehaviour {
    public TrackChunk chunk;
    /// <summary>
    /// There are three mesh/builder pairs: this one gathers non-roof shoulders and sidewalls, the
    /// next the road surface, and the last roof shoulders. They stay separate because each is drawn
    /// with its own material.
    /// </summary>
    MeshBuilder meshBuilder = new MeshBuilder();
    Mesh editorMesh;

    MeshBuilder roadMeshBuilder = new MeshBuilder();
    Mesh roadMesh;

    MeshBuilder roofMeshBuilder = new MeshBuilder();
    Mesh roofMesh;

    public void InitFromChunk(TrackChunk chunk) {
        transform.position = chunk.position;
        transform.rotation = chunk.rotation;

        // Clear runs before chunk is set and removes every child, so no markers from an earlier
        // chunk remain.
        Clear();

        this.chunk = chunk;

        var go = new GameObject("Start Position");
        go.transform.parent = transform;
        // Markers use local coordinates, which match the chunk pose just applied to this
        // transform.
        go.transform.localPosition = chunk.startPosition.position;
        go.transform.localRotation = Quaternion.identity;
        go.AddComponent<ArrowEditorBehavior>();

        var waypoints = new GameObject("Waypoints");
        waypoints.transform.parent = transform;
        waypoints.transform.localPosition = Vector3.zero;
        waypoints.transform.localRotation = Quaternion.identity;

        for (int i = 0; i < chunk.waypoints.Length; i++) {
            go = new GameObject("Waypoint-" + i);
            go.transform.parent = waypoints.transform;
            go.transform.localPosition = chunk.waypoints[i].position;
            go.transform.localRotation = chunk.waypoints[i].rotation;
            go.AddComponent<ArrowEditorBehavior>();
        }
    }

    public void Clear() {
        // Runs from the last child down, so removing a child never shifts the indices still to
        // visit. Destroy is refused in edit mode, so the editor removes them at once.
        for (int i = transform.childCount - 1; i >= 0; i--) {
            if (UnityEngine.Application.isPlaying)
                Destroy(transform.GetChild(i).gameObject);
            else
                DestroyImmediate(transform.GetChild(i).gameObject);
        }
    }

    public void OnDrawGizmos() {
        // Forwarding this call makes the waypoint gizmos appear whether or not the object is
        // selected.
        OnDrawGizmosSelected();
    }

    public void OnDrawGizmosSelected() {
        if (chunk != null) {
            // Gizmos are drawn in chunk space from chunk.position and chunk.rotation. These equal
            // this transform only while the placement from InitFromChunk is unchanged.
            Gizmos.matrix = Matrix4x4.TRS(chunk.position, chunk.rotation, Vector3.one);
            for (int i = 0; i < chunk.interpolatedWaypoints.Length; i++) {
                var waypoint = chunk.interpolatedWaypoints[i];
                if (i + 1 < chunk.interpolatedWaypoints.Length) {
                    var nextWaypoint = chunk.interpolatedWaypoints[i + 1];
                    Gizmos.color = Color.white;
                    Gizmos.DrawLine(waypoint.positionMiddle, nextWaypoint.positionMiddle);
                }

                Gizmos.color = Color.red;
                Gizmos.DrawLine(waypoint.positionMiddle, waypoint.positionMiddle + waypoint.normal * 3f);

                Gizmos.color = Color.blue;
                // Blue traces the cross-section from the left edge, through both segment points,
                // to the right edge.
                Gizmos.DrawLine(waypoint.positionLeft, waypoint.positionSegmentLeft);
                Gizmos.DrawLine(waypoint.positionSegmentLeft, waypoint.positionSegmentRight);
                Gizmos.DrawLine(waypoint.positionSegmentRight, waypoint.positionRight);
            }
        }
    }

    public void Update() {
		// Only edit mode previews. Graphics.DrawMesh lasts a single frame, so the call must repeat
		// every Update.
		if(UnityEngine.Application.isPlaying)return;
        if (chunk != null) {
            // Meshes start null, and any missing mesh or builder is created here before use.
            if (editorMesh == null)
                editorMesh = new Mesh();
            if (meshBuilder == null)
                meshBuilder = new MeshBuilder();
            if (roadMesh == null) {
                roadMesh = new Mesh();
            }
            if (roadMeshBuilder == null) {
                roadMeshBuilder = new MeshBuilder();
            }
            if (roofMesh == null) {
                roofMesh = new Mesh();
            }
            if (roofMeshBuilder == null) {
                roofMeshBuilder = new MeshBuilder();
            }
            DrawTrack(chunk, null, editorMesh, meshBuilder, roadMesh, roadMeshBuilder, roofMesh, roofMeshBuilder);
        }
    }

    public static void DrawTrack(TrackChunk chunk, TrackChunk lastChunk, Mesh mesh, MeshBuilder meshBuilder, Mesh roadMesh, MeshBuilder roadMeshBuilder, Mesh roofMesh, MeshBuilder roofMeshBuilder) {
        // Fewer than two waypoints give no path. A missing TrackMaterialFactory instance stops
        // here with a warning instead of a null access.
        if (chunk.waypoints.Length < 2)
            return;
        if (TrackMaterialFactory.Instance == null) {
            Debug.LogWarning("Track preview works only in 'InGame' scenes");
            return;
        }

        var pathPoints = TrackPointGeneratorDefault.GeneratePointsDefault(chunk.interpolatedWaypoints);
        var trackMaterial = TrackMaterialFactory.Instance.GetMaterial(chunk.trackType); //为了获取准备好的static track material

        // Everything below needs at least two generated points to form a segment.
        if (pathPoints.Length > 1) {


            meshBuilder.ReuseMesh(mesh);
            roadMeshBuilder.ReuseMesh(roadMesh);
            roofMeshBuilder.ReuseMesh(roofMesh);

            if (chunk.trackMeshGenerator != null) {
                chunk.trackMeshGenerator.GenerateMesh(roadMeshBuilder, pathPoints, trackMaterial, chunk, lastChunk);//为得到mesh准备好相关的数据
            }

            var leftOffset = Vector3.zero;
            var rightOffset = Vector3.zero;
            // Shoulders are generated only for the Default generator type. With any other type
            // they are not run, and both offsets stay at zero.
            if (chunk.roadShoulderMeshGenerator != null && chunk.roadShoulderMeshGenerator.type == RoadShoulderMeshGeneratorType.Default) {
                List<int> roadHideRight = new List<int>();
                List<int> roadHideLeft = new List<int>();
                // hideIds holds 1-based shoulder numbers, comma-separated, with ';' between two
                // groups, and each number is stored minus one. For "1,3;2", the first group gives
                // indices 0 and 2, which the left-shoulder loop checks, and the second group gives
                // 1, which the right-shoulder loop checks. Empty entries are skipped, and a
                // non-numeric one makes int.Parse throw.
                string str = ((RoadShoulderMeshGeneratorDefult)chunk.roadShoulderMeshGenerator).hideIds;
                if (str != null && !str.Equals("")) {
                    string rightStr = null;
                    string leftStr = null;
                    var strs = str.Split(';');
                    rightStr = strs[0];
                    foreach (var s in rightStr.Split(',')) {
                        if (!s.Equals(""))
                            roadHideRight.Add(int.Parse(s) - 1);
                    }

                    if (strs.Length > 1) {
                        leftStr = strs[1];
                        if (leftStr != null && !leftStr.Equals("")) {
                            foreach (var s in leftStr.Split(',')) {
                                if (!s.Equals(""))
                                    roadHideLeft.Add(int.Parse(s) - 1);
                            }
                        }
                    }
                }

                // The same generator instance is reused for every shoulder, so its attributes must
                // be set just before each GenerateMesh call.
                for (int i = 0; i < trackMaterial.leftRoadShoulder.Length; i++) {
                    var angle = trackMaterial.leftRoadShoulder[i].angle;
                    ((RoadShoulderMeshGeneratorDefult)chunk.roadShoulderMeshGenerator).SetRoadShoulderAttribute(true, leftOffset, i, roadHideRight.Contains(i));
                    // The offset advances after it is used, so each shoulder starts at the outer
                    // edge of the ones before it. With widths 2 at 0° and 1 at 90°, the first
                    // shoulder starts at (0,0,0), the second at (2,0,0), and leftOffset ends at
                    // (2,1,0).
                    leftOffset += trackMaterial.leftRoadShoulder[i].shoulderWidth * new Vector3(Mathf.Cos(Mathf.Deg2Rad * angle), Mathf.Sin(Mathf.Deg2Rad * angle));
                    // Roof shoulders go to the roof builder so that they are drawn with
                    // roofMaterial.
                    if (trackMaterial.leftRoadShoulder[i].isRoof) {
                        chunk.roadShoulderMeshGenerator.GenerateMesh(roofMeshBuilder, pathPoints, trackMaterial, chunk, lastChunk);
                    }
                    else
                        chunk.roadShoulderMeshGenerator.GenerateMesh(meshBuilder, pathPoints, trackMaterial, chunk, lastChunk);

                }

                for (int i = 0; i < trackMaterial.rightRoadShoulder.Length; i++) {
                    var angle = trackMaterial.rightRoadShoulder[i].angle;
                    ((RoadShoulderMeshGeneratorDefult)chunk.roadShoulderMeshGenerator).SetRoadShoulderAttribute(false, rightOffset, i, roadHideLeft.Contains(i));
                    rightOffset += trackMaterial.rightRoadShoulder[i].shoulderWidth * new Vector3(Mathf.Cos(Mathf.Deg2Rad * angle), Mathf.Sin(Mathf.Deg2Rad * angle));
                    if (trackMaterial.rightRoadShoulder[i].isRoof) {
                        chunk.roadShoulderMeshGenerator.GenerateMesh(roofMeshBuilder, pathPoints, trackMaterial, chunk, lastChunk);
                    }
                    else
                        chunk.roadShoulderMeshGenerator.GenerateMesh(meshBuilder, pathPoints, trackMaterial, chunk, lastChunk);
                }

            }

            if (chunk.sidewallMeshGenerator != null) {
                // Sidewalls are shifted by the summed shoulder widths, so on each side they start
                // beyond the outermost shoulder.
                chunk.sidewallMeshGenerator.Offset(leftOffset, rightOffset);
                chunk.sidewallMeshGenerator.GenerateMesh(meshBuilder, pathPoints, trackMaterial, chunk, lastChunk);
            }
            if (chunk.extraSidewallMeshGenerator != null)
                chunk.extraSidewallMeshGenerator.GenerateMesh(meshBuilder, pathPoints, trackMaterial, chunk, lastChunk);

            if (!roadMeshBuilder.IsEmpty()) {
                // Assigning the parameter changes only the local reference. The returned mesh is
                // drawn this frame, while the caller's field keeps its own reference.
                roadMesh = roadMeshBuilder.GetMesh(true);
                // The road surface uses otherMaterial when the track material is flagged as open,
                // and the main material otherwise.
                if (trackMaterial.isOpenRoadMaterial) {
                    Graphics.DrawMesh(roadMesh, chunk.position, chunk.rotation, trackMaterial.otherMaterial, 0);
                }
                else {
                    Graphics.DrawMesh(roadMesh, chunk.position, chunk.rotation, trackMaterial.material, 0);
                }
            }
            else {
                roadMeshBuilder.Clear();
            }


            if (!meshBuilder.IsEmpty()) {
                mesh = meshBuilder.GetMesh(true);
                Graphics.DrawMesh(mesh, chunk.position, chunk.rotation, trackMaterial.material, 0);
            }
            else
                meshBuilder.Clear();

            if (!roofMeshBuilder.IsEmpty()) {
                roofMesh = roofMeshBuilder.GetMesh(true);
                // Roof geometry is drawn with roofMaterial, on layer 0 like the other two meshes.
                Graphics.DrawMesh(roofMesh, chunk.position, chunk.rotation, trackMaterial.roofMaterial, 0);
            }
            else {
                roofMeshBuilder.Clear();
            }
        }
    }
}
