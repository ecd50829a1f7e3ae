using CalsaLio.Strange;
using UnityEngine.SceneManagement;

namespace CalsaLio.Core
{
    /// <summary>
    /// Runs on GameRestartSignal: loads the game's scene again; the framework's objects are kept.
    /// </summary>
    public class RestartGameCommand : HCommand
    {
        public override void Execute()
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
    }
}
