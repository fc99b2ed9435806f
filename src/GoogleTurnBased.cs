/*
 * Sets up Google Play Games with saved games and turn-based callbacks, signs the user in or out,
 * and starts turn-based matches. Awake builds the client configuration, activates the platform and
 * refreshes the button labels; siginIn toggles authentication and calls resetTheButton to keep the
 * labels in step. CreateQuickMatch, Inviting and ShowTheInbox each register the match and
 * invitation delegates and then route their result into OnMatchStarted, which logs whether the
 * local player may move and what status the match has. Incoming invitations and matches that are
 * not auto-accepted or auto-launched are kept in mIncomingInvitation and mIncomingMatch.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;

public class GoogleTurnBased : MonoBehaviour {

    // UI Text which will display various status messages to the user.
    public UILabel uiAuthenticationText;

    // UI Text shown on the login / logout button.  
    public UILabel uiAuthButtonLabel;

    /// <summary>
    /// Both minimum and maximum are one, so every match created here asks for exactly one opponent.
    /// </summary>
    private const int MinOpponents = 1, MaxOpponents = 1;
    private const int Variant = 0;   // default

    // stores an incoming invitation for later acceptance (from the onGotInvitation callback)
    private Invitation mIncomingInvitation;

    // stores an incoming turn-based match
    private TurnBasedMatch mIncomingMatch;

    void Awake()
    {
        // The status label stays hidden until siginIn is first called.
        uiAuthenticationText.gameObject.SetActive(false);
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
        
        .EnableSavedGames()

        // register a callback to handle game invitations received while the game is not running.
        .WithInvitationDelegate(OnGotInvitation)

        // register a callback for turn based match notifications received while the
        // game is not running.
        .WithMatchDelegate(OnGotMatch)
       .Build();

        // InitializeInstance runs before Activate so the platform starts with this configuration,
        // including the two delegates registered above.
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.Activate() ;
        PlayGamesPlatform.DebugLogEnabled = true;
        // Sets the button label from the current authentication state before any sign-in attempt
        // in this method.
        resetTheButton();

        print("===========Social.Active====" + PlayGamesPlatform.Instance);

    }
    public void resetTheButton()
    {
        // Only the label texts change here; making the status label visible is left to siginIn.
        if (PlayGamesPlatform.Instance.localUser.authenticated)
        {
            uiAuthenticationText.text = "Yes Signed with " + PlayGamesPlatform.Instance.localUser.userName;
            uiAuthButtonLabel.text = "Sign Out";
        }
        else
        {
            uiAuthButtonLabel.text = "Sign In";
            uiAuthenticationText.text = string.Empty; ;
        }
    }
    /// <summary>
    /// One button both signs in and signs out, choosing by the current authentication state.
    /// </summary>
    public void siginIn()
    {

        print("=======siginIn function called=============");
        uiAuthenticationText.gameObject.SetActive(true);
        if (!PlayGamesPlatform.Instance.localUser.authenticated)
        {
            uiAuthenticationText.text = "Authenticating...";
            // Sign In to Google Play Games
            PlayGamesPlatform.Instance.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                    // This text is overwritten at once by the welcome line, so only the welcome
                    // text can be seen.
                    uiAuthenticationText.text = "Authentication success";
                    uiAuthenticationText.text = "Welcome " + PlayGamesPlatform.Instance.localUser.userName;
                    string userInfo = "Username: " + PlayGamesPlatform.Instance.localUser.userName +
               "\nUser ID: " + PlayGamesPlatform.Instance.localUser.id +
               "\nIsUnderage: " + PlayGamesPlatform.Instance.localUser.underage;
                    print("userInfo==" + userInfo);

                    // Switches the button to Sign Out and replaces the welcome text with the
                    // signed-in user's name.
                    resetTheButton();
                }
                else
                {
                    uiAuthenticationText.text = "Authentication failed.";
                }
            });
        }
        else
        {
            // Sign out of Google Play Games
            uiAuthenticationText.text = "Signing out.";
            ((PlayGamesPlatform)Social.Active).SignOut();
            // If the user is no longer authenticated, resetTheButton clears the status text just
            // set and relabels the button Sign In.
            resetTheButton();

        }
    }

    public void showTheConnectionMode()
    {
        if (PlayGamesPlatform.Instance.localUser.authenticated)
        {

        }
        else
        {

        }
    }

   public void CreateQuickMatch()
    {
        print("=============CreateQuickMatch=======");
        // Registering here switches invitation handling to OnGotInvitation1, which can accept
        // invitations, while matches still go to OnGotMatch.
        PlayGamesPlatform.Instance.TurnBased.RegisterMatchDelegate(OnGotMatch);
        PlayGamesPlatform.Instance.RegisterInvitationDelegate(OnGotInvitation1);

        // Requests an automatched game with one opponent; the callback hands the result to
        // OnMatchStarted.
        PlayGamesPlatform.Instance.TurnBased.CreateQuickMatch(MinOpponents, MaxOpponents, Variant,
            (bool success, TurnBasedMatch match) =>
            {
                OnMatchStarted(success, match);
            }
        );
    }

    public void Inviting()
    {
        PlayGamesPlatform.Instance.TurnBased.RegisterMatchDelegate(OnGotMatch);
        PlayGamesPlatform.Instance.RegisterInvitationDelegate(OnGotInvitation1);

        // Shows the platform's invitation screen to pick the opponent; the outcome also goes to
        // OnMatchStarted.
        PlayGamesPlatform.Instance.TurnBased.CreateWithInvitationScreen(MinOpponents, MaxOpponents, Variant,
            (bool success, TurnBasedMatch match) =>
            {
                OnMatchStarted(success, match);
            }
        );
    }
    public void ShowTheInbox()
    {
        PlayGamesPlatform.Instance.TurnBased.RegisterMatchDelegate(OnGotMatch);
        PlayGamesPlatform.Instance.RegisterInvitationDelegate(OnGotInvitation1);
        // Shows the inbox of matches and invitations; the chosen match is passed straight to
        // OnMatchStarted.
        PlayGamesPlatform.Instance.TurnBased.AcceptFromInbox(OnMatchStarted);

    }

    /// <summary>
    /// Shared end point for every way a match is reached: creation, inbox, auto-accepted
    /// invitations and auto-launched notifications. It logs whether the local player may take a
    /// turn now and which status the match has.
    /// </summary>
    private void OnMatchStarted(bool success, TurnBasedMatch match)
    {
        print("=============OnMatchStarted=======" + success);
        // The null check keeps this log line from throwing when a failed call passes no match.
        print("=============match.Participants.Count=======" + (match != null ? match.Participants.Count : 0));
        
        if (success)
        {
            byte[] data = match.Data;
            // A turn can be played only when the match is active and it is the local player's
            // turn; an active match waiting on the opponent gives false.
            bool canPlay = (match.Status == TurnBasedMatch.MatchStatus.Active) &&
                     (match.TurnStatus == TurnBasedMatch.MatchTurnStatus.MyTurn);
            if (canPlay)
            {
                print("================canPlay Now===================");
            }
            else
            {
                print("================can't Play Now only see the current state of the game===================");
            }

            print("match.Status==============="+match.Status);
            switch (match.Status)
            {
                case TurnBasedMatch.MatchStatus.Active:
                    print("=============TurnBasedMatch.MatchStatus.Active=======" + TurnBasedMatch.MatchStatus.Active);
                    
                    break;
                case TurnBasedMatch.MatchStatus.Complete:
                    print("=============TurnBasedMatch.MatchStatus.Complete=======" + TurnBasedMatch.MatchStatus.Complete);
                    break;
                case TurnBasedMatch.MatchStatus.Cancelled:
                // Cancelled and Expired share one branch, so both log the Cancelled label.
                case TurnBasedMatch.MatchStatus.Expired:
                    print("=============TurnBasedMatch.MatchStatus.Cancelled=======" + TurnBasedMatch.MatchStatus.Cancelled);
                    break;
                // AutoMatching means the opponent slot is still waiting to be filled.
                case TurnBasedMatch.MatchStatus.AutoMatching:
                    print("=============This match is awaiting players=======" + TurnBasedMatch.MatchStatus.AutoMatching);
                    break;
            }

            if (match.Participants.Count == 1)
            {


            }
        }
        else
        {
            
        }
    }

    /// <summary>
    /// Handles an incoming invitation to play turn-based.
    /// This is called whenever game gets an
    /// invitation when the game is NOT running.
    /// </summary>
    /// <param name="invitation">Invitation.</param>
    /// <param name="shouldAutoAccept">If set to <c>true</c> should auto accept.</param>
    private void OnGotInvitation(Invitation invitation, bool shouldAutoAccept)
    {
        print("=============OnGotInvitation============" + shouldAutoAccept);
        // Invitations that are not turn-based are discarded here; nothing else is done with the
        // invitation.
        if (invitation.InvitationType != Invitation.InvType.TurnBased)
        {
            print("=============Wrong type of invitation============");
            // type missmatch, ignore the invitation.
            return;
        }

    }

    /// <summary>
    /// Handles incoming match. This is called whenever the
    /// game gets an notification about a match that was progressing
    /// while the game wasn't running.
    /// </summary>
    /// <param name="match">Match.</param>
    /// <param name="shouldAutoLaunch">If set to <c>true</c> should auto launch.</param>
    private void OnGotMatch(TurnBasedMatch match, bool shouldAutoLaunch)
    {
        print("=============OnGotMatch============" + shouldAutoLaunch);
       
        // An auto-launch notification opens the match at once; otherwise the match is kept in
        // mIncomingMatch.
        if (shouldAutoLaunch)
        {
            OnMatchStarted(true, match);
        }
        else
        {
            mIncomingMatch = match;
        }
    }

    /// <summary>
    /// Invitation handler registered by the match-creation and inbox methods; unlike
    /// OnGotInvitation it can accept the invitation.
    /// </summary>
    private void OnGotInvitation1(Invitation invitation, bool shouldAutoAccept)
    {
        print("=============OnGotInvitation1============" + shouldAutoAccept);

        if (invitation.InvitationType != Invitation.InvType.TurnBased)
        {
            print("=============Wrong type of invitation============");
            // type missmatch, ignore the invitation.
            return;
        }
        // Auto-accept joins the match and reports it through OnMatchStarted; otherwise the
        // invitation is kept in mIncomingInvitation.
        if (shouldAutoAccept)
        {
            PlayGamesPlatform.Instance.TurnBased.AcceptInvitation(
                invitation.InvitationId, OnMatchStarted);
        }
        else
        {
            mIncomingInvitation = invitation;
        }
    }

}
