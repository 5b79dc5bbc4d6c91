/*
 * Stores a duration and an ordered list of path points for SetWaypoints to fill and GetPath and
 * GetDuration to return.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UFO_Waypoints{
    List<Vector3> wps;
    Vector3[] waypoints;
    float duration;

    public UFO_Waypoints() {
        wps = new List<Vector3>();
        duration = 0;
    }

    public void SetWaypoints(float dur, Vector3[] waypoints) {
        duration = dur;
        // Points are appended, so a second call extends the existing path instead of replacing it.
        for (int i = 0; i < waypoints.Length; i++) {
            wps.Add(waypoints[i]);
        }
    }

    /// <summary>
    /// Returns the stored list itself, so changes made by a caller alter this path.
    /// </summary>
    public List<Vector3> GetPath() {
        return wps;
    }

    public float GetDuration() {
        return duration;
    }
}
