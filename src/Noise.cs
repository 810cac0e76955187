/*
 * Yields a smoothly drifting value in [-1, 1] by walking a random point diagonally through Perlin
 * noise.
 */
using UnityEngine;

class Noise
{
    Vector2 seed;
    float speed;

    public Noise(float speed)
    {
        seed = new Vector2(Random.value, Random.value);
        this.speed = speed;
    }

    public float Update()
    {
        seed += Vector2.one * speed * Time.deltaTime;
        return Mathf.PerlinNoise(seed.x, seed.y) * 2f - 1f; // [0,1] -> [-1, 1]
    }
}
