/*
 * Cycles a sprite's color through a gradient every time seconds, starting each object at a random
 * phase so copies don't change in step.
 */
using UnityEngine;

namespace Cainos.PixelArtTopDown_Basic
{
	public class SpriteColorAnimation : MonoBehaviour 
	{
		public Gradient gradient;
		public float time;

		private SpriteRenderer sr;
		private float timer;

		private void Start()
		{
			timer = time * Random.value;
			sr = GetComponent<SpriteRenderer>();
		}

		private void Update()
		{
			if (sr)
			{
				timer += Time.deltaTime;
				if (timer > time)
				{
					timer = 0;
				}

                sr.color = gradient.Evaluate(timer / time);
            }
		}

	}
}
