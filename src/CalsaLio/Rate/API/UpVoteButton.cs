using JetBrains.Annotations;
using UnityEngine;

using CalsaLio.Windows;
using CalsaLio.Strange;

namespace CalsaLio.Rate.API
{
    /// UpVote button redirects user to a rate page. It signals to the core it doesn't need to show rate window on game end.
    public class UpVoteButton : HButton
    {
    }
}
