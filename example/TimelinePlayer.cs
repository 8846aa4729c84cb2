/*
 * The host's stand-in for Unity's timeline director in the Story scene: plays its clips one after
 * another, ClipLength seconds each, resolves their exposed references from Bindings, and calls
 * Stopped at the end.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Playables;
using UnityEngine.Timeline;

public class TimelinePlayer : MonoBehaviour, IExposedPropertyTable
{
    public List<BasicPlayableBehaviour> Clips = new List<BasicPlayableBehaviour>();
    public Dictionary<string, Object> Bindings = new Dictionary<string, Object>();
    public float ClipLength = 4f;
    public UnityAction Stopped;
    Playable Graph_Playable;
    float Timer;
    int Index = -1;

    void Start()
    {
        var graph = PlayableGraph.Create();
        graph.SetResolver(this);
        Graph_Playable = Playable.Create(graph);
        foreach (var clip in Clips) clip.OnGraphStart(Graph_Playable);
    }

    void Update()
    {
        Timer += Time.deltaTime;
        int current = (int)(Timer / ClipLength);
        if (current == Index) return;
        if (Index >= 0) Clips[Index].OnBehaviourPause(Graph_Playable, new FrameData());
        Index = current;
        if (Index < Clips.Count)
        {
            Clips[Index].OnBehaviourPlay(Graph_Playable, new FrameData());
            return;
        }
        enabled = false;
        Stopped();
    }

    public Object GetReferenceValue(string _Id, out bool _IdValid)
    {
        _IdValid = Bindings.TryGetValue(_Id, out var value);
        return value;
    }
}
