/*
 * Wraps an array of AudioOutput objects so that callers can act on all of them at once: play,
 * pause, stop, attach or remove audio-filter listeners, and set or clear each output's Data
 * buffer. Every operation first requires a non-null array that passes IsValid, meaning no element
 * and no element's AudioSource is null. When that check fails, the call does nothing. The
 * constructor runs Init on each output, so construction must come before the other calls. Several
 * pairs of methods have identical bodies, such as Stop and StopAll, or SetData and SetOutputData.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UMP;

internal class AudioOutputGroup
{

  AudioOutput[] outputs;

  /// <summary>
  /// Init is skipped for the whole array if even one element or its AudioSource is null, so a
  /// partly valid array leaves every output uninitialised.
  /// </summary>
  public AudioOutputGroup (AudioOutput[] a) {
    outputs = a;
    if (outputs != null && IsValid ())
      foreach (AudioOutput output in outputs)
        output.Init ();
  }

  public void StopAll () {
    if (outputs != null && IsValid ())
      foreach (AudioOutput output in outputs)
        output.Stop ();
  }

  public void RemoveAllListeners () {
    if (outputs != null && IsValid ())
      foreach (AudioOutput output in outputs)
        output.RemoveAllListeners ();
  }

  public void ResetData () {
    if (outputs != null && IsValid ())
      foreach (AudioOutput output in outputs)
        output.Data = null;
  }

  public void Stop () {
    if (outputs != null && IsValid ())
      foreach (AudioOutput output in outputs)
        output.Stop ();
  }

  public void PauseAll () {
    if (outputs != null && IsValid ())
      foreach (AudioOutput output in outputs)
        output.Pause ();
  }

  /// <summary>
  /// The listener is added with +=, so calling this twice with the same delegate subscribes it
  /// twice on each output.
  /// </summary>
  public void AddListener (Action<int, float[], AudioOutput.AudioChannels> a) {
    if (outputs != null && IsValid ())
      foreach (AudioOutput output in outputs)
        output.AudioFilterReadListener += a;
  }

  /// <summary>
  /// Only the first output whose Id equals a receives b. For example, with Ids {3, 5} and a = 5,
  /// the second output gets b and the method returns true; with no match, or an invalid group, it
  /// returns false.
  /// </summary>
  public bool SetData (int a, float[] b) {
    if (outputs != null && IsValid ())
      foreach (AudioOutput output in outputs)
        if (output.Id == a)
        {
          output.Data = b;
          return true;
        }
    return false;
  }

  public void ClearData () {
    if (outputs != null && IsValid ())
      foreach (AudioOutput output in outputs)
        output.Data = null;
  }

  public void ClearListeners () {
    if (outputs != null && IsValid ())
      foreach (AudioOutput output in outputs)
        output.RemoveAllListeners ();
  }

  public void Pause () {
    if (outputs != null && IsValid ())
      foreach (AudioOutput output in outputs)
        output.Pause ();
  }

  public void Play () {
    if (outputs != null && IsValid ())
      foreach (AudioOutput output in outputs)
        output.Play ();
  }

  public void AddAudioFilterReadListener (Action<int, float[], AudioOutput.AudioChannels> listener) {
    if (outputs != null && IsValid ())
      foreach (AudioOutput output in outputs)
        output.AudioFilterReadListener += listener;
  }

  public bool SetOutputData (int id, float[] data) {
    if (outputs != null && IsValid ())
      foreach (AudioOutput output in outputs)
        if (output.Id == id)
        {
          output.Data = data;
          return true;
        }
    return false;
  }

  public void PlayAll () {
    if (outputs != null && IsValid ())
      foreach (AudioOutput output in outputs)
        output.Play ();
  }

  /// <summary>
  /// Returns true only if every output has non-null Data. A null, empty or invalid array also
  /// yields true, because the loop never runs.
  /// </summary>
  public bool IsDataAvailable () {
    if (outputs != null && IsValid ())
      foreach (AudioOutput output in outputs)
        if (output.Data == null)
          return false;
    return true;
  }

  public bool HasData () {
    if (outputs != null && IsValid ())
      foreach (AudioOutput output in outputs)
        if (output.Data == null)
          return false;
    return true;
  }

  public AudioOutput[] AudioOutputs () {
    return outputs;
  }

  public AudioOutput[] Outputs () {
    return outputs;
  }

  /// <summary>
  /// Returns one AudioSource per output, in array order, or an empty array when outputs is null or
  /// invalid.
  /// </summary>
  public AudioSource[] OutputAudioSources () {
    List<AudioSource> sources = new List<AudioSource> ();
    if (outputs != null && IsValid ())
      foreach (AudioOutput output in outputs)
        sources.Add (output.AudioSource);
    return sources.ToArray ();
  }

  public AudioSource[] AudioSources () {
    List<AudioSource> sources = new List<AudioSource> ();
    if (outputs != null && IsValid ())
      foreach (AudioOutput output in outputs)
        sources.Add (output.AudioSource);
    return sources.ToArray ();
  }

  public bool IsValidOutputs () {
    if (outputs != null)
      foreach (AudioOutput output in outputs)
        if (output == null || output.AudioSource == null)
          return false;
    return true;
  }

  /// <summary>
  /// A null or empty array counts as valid, which is why every caller tests for null separately.
  /// </summary>
  public bool IsValid () {
    if (outputs != null)
      foreach (AudioOutput output in outputs)
        if (output == null || output.AudioSource == null)
          return false;
    return true;
  }
}
