// Stand-in for UnityEngine.ParticleSystem: keeps its settings (its duration); no particles are simulated.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        [SerializeField] float m_Duration = 5f;

        public float duration { get { return m_Duration; } set { m_Duration = value; } }
    }
}
