using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A segment asset editor.
/// </summary>
[ExecuteInEditMode]
public class SegmentGeneratorEditorBehavior : DataSerializableBehavior
{
  /// <summary>
  /// Use this for testing random state but keep the same seed.
  /// </summary>
  int testRandomSeed;

  /// <summary>
  /// The data that is edited with this behavior.
  /// </summary>
  public Segment segmentGenerator;

  /// <summary>
  /// Method to get data serializable. Must be implemented by all derived data behaviors.
  /// </summary>
  public override IDataSerializable GetDataSerializable()
  {
    return segmentGenerator;
  }

  /// <summary>
  /// Set data serializable. Must be implemented by all derived data behaviors.
  /// </summary>
  public override void SetDataSerializable(IDataSerializable dataSerializable)
  {
    segmentGenerator = (Segment)dataSerializable;
  }

  /// <summary>
  /// Method to get default factory. Must be implemented by all derived data behaviors.
  /// </summary>
  public override IDataSerializableFactory GetFactory()
  {
    return SegmentFactory.Instance;
  }

  /// <summary>
  /// Show gizmos for visual guides.
  /// </summary>
  [HideInInspector]
  public bool useGizmos = false;

  /// <summary>
  /// Defines the interval size of the gizmo graph visualization.
  /// </summary>
  [HideInInspector]
  public float size = 0;

  /// <summary>
  /// Show gizmos for visual guides.
  /// </summary>
  [HideInInspector]
  public bool useTimeLine = false;

  /// <summary>
  /// Defines the interval size of the gizmo graph visualization.
  /// </summary>
  [HideInInspector]
  public float interval = 0;

  /// <summary>
  /// How fast the car will go from the current position on the visualization graph.
  /// </summary>
  [HideInInspector]
  public float speed = 0;

  /// <summary>
  /// The probability that will effect how often the sequence and chunk in the segment
  /// graph will change.
  /// </summary>
  [HideInInspector]
  public float probability = 0;


  /// <summary>
  /// Draws debug feedback in scene view.
  /// </summary>
  void OnDrawGizmos()
  {
    if (segmentGenerator != null && segmentGenerator is SegmentSequence)
    {
      SegmentSequence seg = segmentGenerator as SegmentSequence;
      DrawLine(useGizmos, seg, Color.magenta, size);
      // The timeline spacing is the distance covered per interval. At speed 20 and interval 0.5 a
      // green tick is drawn every 10 units; a zero speed or interval draws nothing, because
      // DrawLine requires size > 0.
      DrawLine(useTimeLine, seg, Color.green, speed * interval);
    }
  }

  /// <summary>
  /// A method for drawing gizmo lines.
  /// </summary>
  /// <param name="show">condition to show</param>
  /// <param name="sequence">the sequence to determin how the gizmo is drawn</param>
  /// <param name="color">the color to use</param>
  /// <param name="size">the size the interval spacing</param>
  void DrawLine(bool show, SegmentSequence sequence, Color color, float size)
  {
    if (show && sequence.chunks != null && sequence.chunks.Length > 0 && size > 0)
    {
      Gizmos.color = color;
      for (int trackIndex = 0; trackIndex < sequence.chunks.Length; trackIndex++)
      {
        if (sequence.chunks[trackIndex] != null)
        {
          float sum = 0;
          for (int chunkIndex = 0; chunkIndex < sequence.chunks[trackIndex].Length; chunkIndex++)
          {
            TrackChunk chunk = sequence.chunks[trackIndex][chunkIndex];
            chunk.Init(TrackMaterialFactory.Instance.GetMaterial(chunk.trackType).WAYPOINT_INTERPOLATION_RESOLUTION, sequence.isForceVerticalY);

            // Returns from the whole method, not just this chunk, so one chunk with no
            // interpolated waypoints stops the lines for all remaining chunks and sequences. Lines
            // are also skipped entirely when the "Chunks" child is missing.
            if (chunk.interpolatedWaypoints == null || chunk.interpolatedWaypoints.Length == 0 || transform.Find("Chunks") == null)
              return;

            // Chunk position and rotation are set relative to this object, so the gizmo matrix
            // composes them with the transform so that waypoints in chunk space appear where the
            // preview meshes are.
            Gizmos.matrix = Matrix4x4.TRS(transform.rotation * chunk.position + transform.position, transform.rotation * chunk.rotation, Vector3.one);

            if (chunkIndex == 0)
            {
              TrackWaypoint wptA = chunk.interpolatedWaypoints[0];
              Gizmos.DrawLine(wptA.positionLeft, wptA.positionRight);
            }

            // The index advances only in the else branch, so a span longer than size produces
            // several ticks before moving on.
            for (int waypointIndex = 0; waypointIndex < chunk.interpolatedWaypoints.Length - 1; )
            {
              TrackWaypoint wptA = chunk.interpolatedWaypoints[waypointIndex];
              float dist = Vector3.Distance(chunk.interpolatedWaypoints[waypointIndex].position, chunk.interpolatedWaypoints[waypointIndex + 1].position);

              if (waypointIndex < chunk.interpolatedWaypoints.Length - 1)
              {
                TrackWaypoint wptB = chunk.interpolatedWaypoints[waypointIndex + 1];
                Gizmos.DrawLine(wptA.position, wptB.position);
              }

              // sum carries the leftover distance into the next waypoint span, so tick marks stay
              // evenly spaced across waypoint and chunk boundaries. With size 2 and spans of 3 and
              // 3, ticks fall at 2 and then at 1 into the second span.
              if (dist > sum + size)
              {
                // interval is within chunk dist
                sum += size;
                Gizmos.DrawLine(wptA.positionLeft + (wptA.forward * sum), wptA.positionRight + (wptA.forward * sum));
              }
              else
              {
                // reduce remaining interval size
                sum -= dist;

                // increase waypoint index
                waypointIndex++;

                if (waypointIndex < chunk.interpolatedWaypoints.Length - 1)
                {
                  TrackWaypoint wptB = chunk.interpolatedWaypoints[waypointIndex + 1];
                  Gizmos.DrawLine(wptA.position, wptB.position);
                }
              }
            }
          }
        }
      }
    }
  }

  public void Start()
  {
  }

  public override void Update()
  {
    base.Update();
    Init();
  }

  List<Mesh> meshes = new List<Mesh>();
  List<Mesh> roadMeshes = new List<Mesh>();
  List<Mesh> roofMeshes = new List<Mesh>();
  MeshBuilder[] meshBuilder;
  MeshBuilder[] roadMeshBuilder;
  MeshBuilder[] roofMeshBuilder;

  public void LateUpdate()
  {
    // only run in edit mode
    if (Application.isPlaying || segmentGenerator == null) return;

    Transform chunks = transform.Find("Chunks");
    if (chunks == null || !chunks.gameObject.activeSelf) return;

    int numTracks = segmentGenerator.GetTrackCount();

    // Builder arrays are only grown, never shrunk; existing builders are reused across frames.
    if (meshBuilder == null || meshBuilder.Length < numTracks)
      meshBuilder = new MeshBuilder[numTracks];
    if (roadMeshBuilder == null || roadMeshBuilder.Length < numTracks)
    {
      roadMeshBuilder = new MeshBuilder[numTracks];
    }
    if (roofMeshBuilder == null || roofMeshBuilder.Length < numTracks)
    {
      roofMeshBuilder = new MeshBuilder[numTracks];
    }
    // Only SegmentSequence has this flag; other generators use false.
    bool isForceVerticalY = segmentGenerator is SegmentSequence ? ((SegmentSequence)segmentGenerator).isForceVerticalY : false;

    // The mesh slot runs on across tracks, so every chunk of every track has its own meshes, kept
    // and refilled from frame to frame.
    int meshIndex = 0;
    for (int trackIndex = 0; trackIndex < numTracks; trackIndex++)
    {
      if (meshBuilder[trackIndex] == null) meshBuilder[trackIndex] = new MeshBuilder();
      if (roadMeshBuilder[trackIndex] == null) roadMeshBuilder[trackIndex] = new MeshBuilder();

      if (roofMeshBuilder[trackIndex] == null) roofMeshBuilder[trackIndex] = new MeshBuilder();

      // Caps the preview at 32 chunks per track, so generators that never run out of chunks still
      // end.
      int numChunks = 32;

      // The generator is re-seeded for every track, so each LateUpdate rebuilds the same random
      // sequence and the preview stays stable between frames.
      segmentGenerator.Init(testRandomSeed);

      TrackChunk prevChunk = null;
      Vector3 prevPos = transform.position;
      Quaternion prevRot = transform.rotation;
      // numChunks is checked after HasNextChunk, so the counter is only decremented while chunks
      // remain.
      for (; segmentGenerator.HasNextChunk(trackIndex) && numChunks-- > 0; meshIndex++)
      {
        // create chunk
        if (prevChunk != null)
        {
          // The chunk starts where the previous one ends; its last waypoint is moved into world
          // space to get that start position and heading.
          TrackWaypoint wpt = prevChunk.LastWaypoint();
          wpt.Transform(prevChunk.position, prevChunk.rotation);
          prevPos = wpt.position;
          prevRot = Quaternion.LookRotation(wpt.forward, Vector3.up);
        }
        TrackChunk chunk = segmentGenerator.GetNextChunk(trackIndex);
        // Returns from the whole method, so later tracks are not rebuilt this frame.
        if (chunk == null || !chunk.IsValid()) return;
        chunk.position = prevPos;
        chunk.rotation = prevRot;
        if (prevChunk != null)
        {
          // The first waypoint keeps its own position and rotation but takes the other fields of
          // the previous chunk's last waypoint, so the two chunks join smoothly.
          TrackWaypoint wpt = prevChunk.LastWaypoint();
          wpt.position = chunk.waypoints[0].position;
          wpt.rotation = chunk.waypoints[0].rotation;
          chunk.waypoints[0] = wpt;
        }
        chunk.Init(TrackMaterialFactory.Instance.GetMaterial(chunk.trackType).WAYPOINT_INTERPOLATION_RESOLUTION, isForceVerticalY);

        // Meshes are only ever added when meshIndex reaches the list end, so each chunk index gets
        // one mesh in every list. The lists are kept, so a new mesh is made only for a slot not
        // used before.
        if (meshIndex == meshes.Count)
        {
          Mesh mesh = new Mesh();
          // HideAndDontSave keeps these preview meshes out of the scene file and hierarchy.
          mesh.hideFlags = HideFlags.HideAndDontSave;
          meshes.Add(mesh);
        }
        if (meshIndex == roadMeshes.Count)
        {
          Mesh mesh = new Mesh();
          mesh.hideFlags = HideFlags.HideAndDontSave;
          roadMeshes.Add(mesh);
        }
        if (meshIndex == roofMeshes.Count)
        {
          Mesh mesh = new Mesh();
          mesh.hideFlags = HideFlags.HideAndDontSave;
          roofMeshes.Add(mesh);
        }
        TrackChunkEditorBehavior.DrawTrack(chunk, prevChunk, meshes[meshIndex], meshBuilder[trackIndex], roadMeshes[meshIndex], roadMeshBuilder[trackIndex], roofMeshes[meshIndex], roofMeshBuilder[trackIndex]);

        prevChunk = chunk;
      }
    }
  }
}
