/*
 * Plays a one-shot clip for a killed animal, chosen by the GameObject name that AnimalDamage
 * passes in.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{

    public AudioClip cheetahSound;
    public AudioClip lionSound;
    public AudioClip foxSound;
    public AudioClip wolfSound;
    public AudioClip bearSound;
    public AudioClip hippotmousSound;
    public AudioClip gorrilaSound;
    public AudioClip deerSound;
    public AudioSource audioSource;
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Names are compared exactly and case-sensitively, with mixed casing such as "BEAR" and
    /// "cheetah". Any other name matches nothing and plays no sound, including an instantiated copy
    /// whose name carries Unity's "(Clone)" suffix. At most one branch can match because all the
    /// names differ.
    /// </summary>
    public void PlayAnimalSound(string animalName)
    {
        if (animalName == "Fox")
        {
            audioSource.PlayOneShot(foxSound);
        }
        if (animalName == "Deer")
        {
            audioSource.PlayOneShot(deerSound);
        }
        if (animalName == "Wolf")
        {
            audioSource.PlayOneShot(wolfSound);
        }
		if (animalName == "HIPPOPOTAMUS")
		{
			audioSource.PlayOneShot(hippotmousSound);
		}
        if (animalName == "BEAR")
        {
            audioSource.PlayOneShot(bearSound);
        }
		if (animalName == "Gorilla")
		{
			audioSource.PlayOneShot(gorrilaSound);
		}
		if (animalName == "cheetah")
		{
			audioSource.PlayOneShot(cheetahSound);
		}
		if (animalName == "LION")
		{
			audioSource.PlayOneShot(lionSound);
		}
    }
}
