/*
 * Callback that receives an Invitation together with a shouldAutoAccept flag.
 */
namespace GooglePlayGames.BasicApi
{
    using GooglePlayGames.BasicApi.Multiplayer;

    public delegate void InvitationReceivedDelegate(
            Invitation invitation,
            bool shouldAutoAccept);
}
