/*
 * Plays one-shot sounds. Each public method passes its clip field to MakeSound, which plays it at
 * this object's position through AudioSource.PlayClipAtPoint, so callers need no AudioSource of
 * their own. Other scripts reach it through the static Instance set in Awake, so it can be used
 * only once this object is awake; a later instance replaces the earlier one.
 */
using UnityEngine;

public class SoundEffectsHelper : MonoBehaviour 
{
	public static SoundEffectsHelper Instance;

	public AudioClip witchSound;
	public AudioClip monsterSound;
	public AudioClip playerAttackSound;
	public AudioClip jumpSound;
	public AudioClip hurtSound;
	public AudioClip earFurSound;
	public AudioClip fireWorkSound;
	public AudioClip winSound;
	public AudioClip waterSound;

	void Awake () 
	{
		Instance = this;
	}

	public void SoundWitch ()
	{
		MakeSound (witchSound);
	}

	public void SoundMonster ()
	{
		MakeSound (monsterSound);
	}

	public void SoundPlayerAttack ()
	{
		MakeSound (playerAttackSound);
	}

	public void SoundJump ()
	{
		MakeSound (jumpSound);
	}

	public void SoundHurt ()
	{
		MakeSound (hurtSound);
	}

	public void SoundEarFur ()
	{
		MakeSound (earFurSound);
	}

	public void SoundFileWork ()
	{
		MakeSound (fireWorkSound);
	}

	public void SoundWin ()
	{
		MakeSound (winSound);
	}

	public void SoundWater ()
	{
		MakeSound (waterSound);
	}

	void MakeSound (AudioClip originalClip)
	{
		AudioSource.PlayClipAtPoint (originalClip, transform.position);
	}
}
