// Stand-in for Unity's navigation: the agent walks straight toward its destination, with no navmesh.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;

        public bool hasPath { get; private set; }

        public Vector3 destination { get; private set; }

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return hasPath = true;
        }

        void Update()
        {
            if (hasPath)
                transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Stand-in for Unity's scene loading: the host's builder for the name makes the scene after Host.loadTime.</summary>
    public static class SceneManager
    {
        public static void LoadSceneAsync(string sceneName) => Host.Load(sceneName);
    }
}
