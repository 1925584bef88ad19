/*
 * Plays a weighted random sound at random intervals. Update adds frame time to a timer, and once
 * the timer passes a target drawn between minTime and maxTime, it plays a sound, draws a new
 * target and resets the timer.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class AI_SoundHandler : MonoBehaviour
{
    public List<PossibleSound> possibleSounds;

    public float minTime;
    public float maxTime;

    AudioSource source;

    float timer;
    float targetTime;

    // Use this for initialization
    void Start()
    {
        source = GetComponent<AudioSource>();
        targetTime = Random.Range(minTime, maxTime);



    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;

        if (timer >= targetTime)
        {
            PlaySound();
            targetTime = Random.Range(minTime, maxTime);
            timer = 0.0f;
        }

    }

    public void PlaySound()
    {
        if (possibleSounds.Count == 0)
            return;

        float weightSum = 0.0f;

        for (int i = 0; i < possibleSounds.Count; i++)
        {
            weightSum += possibleSounds[i].weight;
        }

        int index = 0;
        float temp = Random.Range(0f, weightSum);

        // The loop stops once temp reaches zero or below, and index ends on the item that crossed
        // zero. With weights 2 and 1 and a draw of 2.5, index ends at 1. A draw of exactly 0
        // leaves index at 0.
        for(int i = 0; i < possibleSounds.Count && temp > 0; i++)
        {
            temp -= possibleSounds[i].weight;
            index = i;
        }







        source.clip = possibleSounds[index].sound;
        source.Play();
    }
}
