/// <summary>The two velocities after a coin-to-coin bounce (GameController.BounceBalls).</summary>
public struct Projection
{
	public float vx1;
	public float vy1;
	public float vx2;
	public float vy2;
}
