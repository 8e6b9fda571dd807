/*
 * Eases the health bar toward the last health value given, once per frame.
 */
using UnityEngine;

public class Sliders : MonoBehaviour 
{
	public Slider healthBar;
	float health = 1f;

	public void updateHealth(float health)
	{
		this.health = health;
	}

	public void reset()
	{
		healthBar.Value = 1f;
		health = 1f;
	}

	void Update()
	{
		// A factor of deltaTime*5 closes about 8% of the gap per frame at 60 fps. Value is set,
		// and its event fired, every frame.
		healthBar.Value = Mathf.Lerp (healthBar.Value, health, Time.deltaTime * 5f);
	}

	public void setVisible(bool isVisible)
	{
		healthBar.setVisible (isVisible);
	}
}
