// Stand-in for Unity's navigation (UnityEngine.AI) and for NavMeshPlus (NavMeshPlus.Components):
// only the members that the game's scripts call. There is no navmesh: an agent walks straight to
// its destination. Written from those calls; not the makers' code.
namespace UnityEngine.AI
{
    public enum NavMeshCollectGeometry { RenderMeshes, PhysicsColliders }

    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public bool updateRotation = true, updateUpAxis = true;
        Vector3? destino;

        public bool SetDestination(Vector3 target)
        {
            destino = target;
            return true;
        }

        internal void Caminar()
        {
            if (destino.HasValue) transform.position = Vector3.MoveTowards(transform.position, destino.Value, speed * Time.deltaTime);
        }
    }
}

namespace NavMeshPlus.Components
{
    public class NavMeshSurface : UnityEngine.Behaviour
    {
        public UnityEngine.AI.NavMeshCollectGeometry useGeometry;

        public void BuildNavMesh() { }
    }
}
