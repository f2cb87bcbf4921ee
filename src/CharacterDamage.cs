using UnityEngine;

public class CharacterDamage : MonoBehaviour {
	public static int enemiesLeft;
	// Set by levelsManager.Complete; nothing reads it.
	public static bool componhit;
	public float hitPoints = 100;

	// Sent by the player's weapon when it hits this enemy.
	public void ApplyDamage(float damage)
	{
		if (hitPoints <= 0)
			return;
		hitPoints -= damage;
		if (hitPoints <= 0)
		{
			gameObject.SetActive(false);
			enemiesLeft--;
			if (enemiesLeft == 0)
				FindObjectOfType<levelsManager>().Complete();
		}
	}
}
