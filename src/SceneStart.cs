using UnityEngine;

namespace CitySceneNamespace
{
    /// <summary>
    /// Starts the City and World scenes: the game data is initialised as Fight.Awake does, then the
    /// saved state is asked for, and the world map gets back the view it was left with.
    /// </summary>
    public class SceneStart : MonoBehaviour
    {
        private void Awake()
        {
            Language.Set(Player.Instance.LanguageType);
            Content.Init();
            FriendlyData.Init();
            SkillData.Init();
            HeroData.Init();
            Skills.Init();
            Hero.Init();
            Mission.Init();
        }

        private void Start()
        {
            GameEventManager.Dispatch(GameEventManager.Event.RequestLoadData);
            WorldPlayerPrefs.Restore();
        }
    }
}
