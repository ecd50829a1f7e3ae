/*
 * Profile contract that pairs a settable nickname and a settable int avatar, each with its own
 * change signal.
 */
using CalsaLio.Profile.Avatars;
using CalsaLio.Profile.Nicknames;

namespace CalsaLio.Profile
{
    public interface IProfileModel
    {
        NicknameChangedSignal OnNickname { get; }
        string Nickname { get; set; }
        AvatarChangedSignal OnAvatar { get; }
        int Avatar { get; set; }

        void Init();
    }
}
