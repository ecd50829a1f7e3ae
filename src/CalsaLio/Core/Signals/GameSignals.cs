/*
 * Declares game-flow signals with no payload. GameRestartSignal, for example, is dispatched by
 * both the restart and the replay button mediators.
 */
using CalsaLio.Strange;

namespace CalsaLio.Core.Signals
{
    public class GameStartSignal : HSignal
    {
    }

    public class GamePauseSignal : HSignal
    {
    }

    public class GameResumeSignal : HSignal
    {
    }

    public class GameEndSignal : HSignal
    {
    }

    public class GameRestartSignal : HSignal
    {
    }

    public class GameContinueSignal : HSignal
    {
    }
}
