// Stand-in of UnityEngine.AI's NavMeshAgent: while enabled, moves its object straight toward its
// destination at its speed, facing the way it goes.
namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public Vector3 destination;
		bool hasDestination;
		public bool SetDestination(Vector3 target) { destination = target; hasDestination = true; return true; }

		internal void Move(float deltaTime)
		{
			if (!hasDestination) return;
			Vector3 from = transform.position, to = Vector3.MoveTowards(from, destination, speed * deltaTime);
			Vector3 way = new Vector3(to.x - from.x, 0f, to.z - from.z);
			if (way.sqrMagnitude > 1e-10f) transform.rotation = Quaternion.LookRotation(way);
			transform.position = to;
		}
	}
}
