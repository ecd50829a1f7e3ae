using JetBrains.Annotations;
using UnityEngine.UI;

using CalsaLio.Windows;
using CalsaLio.Strange;

namespace CalsaLio.Rate.API
{
    /// DownVote button redirects user to a feedback window. It signals to the core it doesn't need to show rate window on game end.
    public class DownVoteButton : HButton
    {
    }
}
