/*
 * Callback for a received invitation, with a flag to accept it automatically.
 */
namespace GooglePlayGames.BasicApi
{
    public delegate void InvitationReceivedDelegate(
        GooglePlayGames.BasicApi.Multiplayer.Invitation invitation,
        bool shouldAutoAccept);
}
