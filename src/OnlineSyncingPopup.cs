/*
 * Drives a multi-step account dialog: an opt-in question, a new-or-returning choice, then either a
 * username-and-email form or an email form followed by a passcode form. Every button goes through
 * ButtonOnClick, which takes an integer from the clicked object's name and hands it to
 * ButtonOnClickEventHandler. There each index hides the current step and either shows the next one
 * or destroys the dialog. Form submits are checked locally first. They then run as coroutines that
 * wait on PHPManager and read its CreateUserType, SendPasscodeType or FetchUserType result code to
 * decide whether to close the dialog or show an inline error.
 */
using UnityEngine;

public class OnlineSyncingPopup : MonoBehaviour
{
    public GameObject OnlineSyncingPanel;
    public GameObject EnableOnlineSyncing;
    public GameObject AlertOnlineSyncing;
    public GameObject NewOrReturningUser;
    public GameObject NewUser;
    public GameObject ReturningUserEmailId;
    public GameObject ReturningUserPasscode;
    
    public UIInput NewUserUsernameInput;
    public UIInput NewUserEmailIdInput;
    public UIInput ReturningUserEmailIdInput;
    public UIInput ReturningUserPasscodeInput;

    public GameObject NewUserUsernameError;
    public GameObject NewUserEmailIdError;
    public UILabel NewUserUsernameErrorText;
    public UILabel NewUserEmailIdErrorText;
    public GameObject ReturningUserEmailIdError;
    public GameObject ReturningUserPasscodeError;
    public UILabel ReturningUserEmailIdErrorText;
    public UILabel ReturningUserPasscodeErrorText;
    public UILabel firstPanelDescTxt;

    public TweenAlpha ResendPasscodeSuccessAplha;
    public TweenPosition ResendPasscodeSuccessPosition;

    /// <summary>
    /// Index of the button being handled; -1 means none. It is set just before
    /// ButtonOnClickEventHandler runs and reset to -1 at the end of that method, so it holds a
    /// value only for the length of one click.
    /// </summary>
    private int ButtonIndex = -1;

    /// <summary>
    /// Overlay shown while a passcode request is in flight. CheckEmailId turns it on, and
    /// SendPasscode or ShowReturningUserPasscode turn it off once an answer is in.
    /// </summary>
    public GameObject LoadingPopup;

    public UILabel LoadingMsg;
    private string pageFrom = string.Empty;

    private void Start()
    {
    }

    /// <summary>
    /// Ends the whole dialog by destroying its GameObject at once rather than at the end of the
    /// frame. Every closing branch in the handler hides its current step first and then calls this.
    /// </summary>
    public void HidePanel()
    {
        DestroyImmediate(gameObject);
    }

    // This will assign a specific index to the button which is clicked, based on name.
    public void ButtonOnClick()
    {
        // The clicked object's name must hold an integer after its first underscore: a button
        // named Ok_6 gives index 6, the New User Ok branch. A name with no underscore makes the
        // array lookup throw, and a non-numeric part makes int.Parse throw, so no branch runs.
        ButtonIndex = int.Parse(UICamera.selectedObject.name.Split('_')[1]);
        ButtonOnClickEventHandler();
    }

    /// <summary>
    /// Clears the username error as soon as the field is edited, so a shown error lasts only until
    /// the user changes the text.
    /// </summary>
    public void OnNewUserUsernameChange()
    {
        Hide(NewUserUsernameError);
    }

    /// <summary>
    /// The email error cleared here can come either from local validation or from the server
    /// reporting that the email is already in use.
    /// </summary>
    public void OnNewUserEmailIdChange()
    {
        Hide(NewUserEmailIdError);
    }

    /// <summary>
    /// Takes the same path as pressing Yes on the first panel, going straight to the
    /// new-or-returning choice.
    /// </summary>
    private void SkipFirstPage()
    {
        ButtonIndex = 1;
        ButtonOnClickEventHandler();
    }
    
    private void ButtonOnClickEventHandler()
    {
        // The click sound plays for every index, including those that go on to close the dialog.
        if (SoundController.instance != null) SoundController.instance.playButtonSnd();

        Debug.Log("ButtonOnClickEventHandler :: " + ButtonIndex);

        // Indices 1 to 5 only swap which step is visible. Indices 6, 8, 10 and 12 lead to server
        // calls, so they check the connection first and show a popup instead when it is down.
        if (ButtonIndex == 1) // First Panel. Online Syncing? - Yes
        {
            HideOnlineSyncing();
            ShowNewOrReturningUser();
        }

        else if (ButtonIndex == 2) // First Panel. Online Syncing? - No
        {
            HideOnlineSyncing();
            HidePanel();
        } 
        
        else if (ButtonIndex == 3) // Alert after skip
        {
            HideAlertOnlineSyncing();
            HidePanel();
        } 
        
        else if (ButtonIndex == 4) // Second Panel. New or Returning User - Returning User
        {
            HideNewOrReturningUser();
            ShowReturningUserEmailId();
         
        }
        else if (ButtonIndex == 5) // Second Panel. New or Returning User - New User
        {
            HideNewOrReturningUser();
            ShowNewUser();
        }

        else if (ButtonIndex == 6) // New User. Ok
        {
            if (MainMenuUI.instance.checkTheInternet())
            {
            CheckUsernameAndEmailId();
            }
        else
        {
            MainMenuUI.instance.obj_PopUp.ShowThePopup("Please check your Internet connection.", 0);
        }
        }

        else if (ButtonIndex == 7) // New User. Cancel
        {
            
            HideNewUser();
            HidePanel();
        }

        else if (ButtonIndex == 8) // Returning User. Ok
        {
            if (MainMenuUI.instance.checkTheInternet())
            {
            CheckEmailId();
            }
        else
        {
            MainMenuUI.instance.obj_PopUp.ShowThePopup("Please check your Internet connection.", 0);
        }
        }

        else if (ButtonIndex == 9) // Returning User. Cancel
        {
            
            HideReturnignUserEmailId();
            HidePanel();
        }

        else if (ButtonIndex == 10) // Returning User Passcode. Ok
        {
            if (MainMenuUI.instance.checkTheInternet())
            {
            CheckPasscodeAndFetchUser();
            }
            else
            {
                MainMenuUI.instance.obj_PopUp.ShowThePopup("Please check your Internet connection.", 0);
            }
        }

        else if (ButtonIndex == 11) // Returning User Passcode. Cancel
        {
            
            HideReturningPasscode();
            HidePanel();
        }
        else if (ButtonIndex == 12) // Returning User Passcode - Resend Passcode
        {
            // Resend reuses the Returning User Ok path: CheckEmailId checks the email from the
            // earlier step and asks for a new code. SendPasscode then finds the passcode step
            // already open and plays the resent notice.
            if (MainMenuUI.instance.checkTheInternet())
            {
            CheckEmailId();
            }
            else
            {
                MainMenuUI.instance.obj_PopUp.ShowThePopup("Please check your Internet connection.", 0);
            }
        }
        // Reset after every branch so a stale index is never handled twice. Any index outside 1 to
        // 12 falls through all branches and only plays the sound.
        ButtonIndex = -1;
    }

    /// <summary>
    /// Checks the new-user form in order, username then email, and stops at the first problem so
    /// only one error shows at a time. The create request starts only when both fields are filled
    /// and the email passes both checks.
    /// </summary>
    private void CheckUsernameAndEmailId()
    {
        if (string.IsNullOrEmpty(NewUserUsernameInput.value))
        {
            NewUserUsernameErrorText.text = "username can not be empty";
            Show(NewUserUsernameError);
            return;
        }
        
        if (string.IsNullOrEmpty(NewUserEmailIdInput.value))
        {
            NewUserEmailIdErrorText.text = "email id can not be empty.";
            Show(NewUserEmailIdError);
            return;
        }
        
        {
            bool isValid;
            bool isValid1;
            string email = NewUserEmailIdInput.value;
            isValid = VerifyEmailAddress(email);
            // The email must pass both VerifyEmailAddress below and RegExpression.isValidEmail;
            // failing either shows the same not-valid message.
            isValid1=RegExpression.isValidEmail(email);
            if (isValid1 && isValid)
            {

                StartCoroutine(Createuser());
            }
        
            else
            {
                NewUserEmailIdErrorText.text = "email id is not valid.";
                Show(NewUserEmailIdError);
            return;
            }
        }
    }

    /// <summary>
    /// Waits for PHPManager.CreateUser to finish, then reads its result code: 0 closes the dialog
    /// and 1 marks the email as in use. Any other code, such as the -1 PHPManager leaves when
    /// offline or after a bad reply, leaves the form open with no message.
    /// </summary>
    private System.Collections.IEnumerator Createuser()
    {
        yield return StartCoroutine(PHPManager.Instance.CreateUser(NewUserUsernameInput.value,
            NewUserEmailIdInput.value));
        if (PHPManager.Instance.CreateUserType == 0)
        {
            HideNewUser();
            HidePanel();
        }
        else if (PHPManager.Instance.CreateUserType == 1)
        {
            NewUserEmailIdErrorText.text = "seems like this email id is already in use.";
            Show(NewUserEmailIdError);
        }
    }


    /// <summary>
    /// Shared by the Returning User Ok and Resend Passcode buttons and checks only the email. The
    /// loading overlay goes on before the request starts and stays until SendPasscode gets an
    /// answer.
    /// </summary>
    private void CheckEmailId()
    {
        if (string.IsNullOrEmpty(ReturningUserEmailIdInput.value))
        {
            ReturningUserEmailIdErrorText.text = "email id can not be empty.";
            Show(ReturningUserEmailIdError);
            return;
        }
        
        {
            bool isValid;
            bool isValid1;
            string email = ReturningUserEmailIdInput.value;
            isValid = VerifyEmailAddress(email);
            isValid1=RegExpression.isValidEmail(email);
            Debug.Log("check1111");
            if (isValid1 && isValid)
            {
                LoadingPopup.SetActive(true);
                StartCoroutine(SendPasscode());
            }
        
            else
            {
                LoadingPopup.SetActive(false);
                ReturningUserEmailIdErrorText.text = "email id is not valid.";
                Show(ReturningUserEmailIdError);
                return;
            }
        }
    }

    private System.Collections.IEnumerator SendPasscode()
    {
        // The request is awaited here, so the overlay is hidden only after the server answered or
        // PHPManager gave up.
        yield return StartCoroutine(PHPManager.Instance.SendPasscode(ReturningUserEmailIdInput.value));
        LoadingPopup.SetActive(false);
        if (PHPManager.Instance.SendPasscodeType == 0) // Success
        {
            HideReturnignUserEmailId();
            // This check must come before ShowReturningUserPasscode. On a first send the passcode
            // step is still hidden, so the notice plays only for a resend made from that step.
            if (ReturningUserPasscode.activeSelf)
            {
                StartCoroutine(ResendPasscodeSuccess());
            }
            ShowReturningUserPasscode();
        }
        else if (PHPManager.Instance.SendPasscodeType == 1) // Failure
        {
            ReturningUserEmailIdErrorText.text = "seems like this email id is not in use.";
            Show(ReturningUserEmailIdError);
        }
    
    }

    /// <summary>
    /// Slides and fades the resent-passcode notice in, holds it for 6 seconds, then plays both
    /// tweens backward to hide it.
    /// </summary>
    private System.Collections.IEnumerator ResendPasscodeSuccess()
    {
        ResendPasscodeSuccessAplha.PlayForward();
        ResendPasscodeSuccessPosition.PlayForward();
        yield return new WaitForSeconds(6);
        ResendPasscodeSuccessAplha.PlayReverse();
        ResendPasscodeSuccessPosition.PlayReverse();
    }

    private void CheckPasscodeAndFetchUser()
    {
        if (string.IsNullOrEmpty(ReturningUserPasscodeInput.value))
        {
            ReturningUserPasscodeErrorText.text = "passcode can not be empty";
            Show(ReturningUserPasscodeError);
            return;
        }
        
        StartCoroutine(FetchUser());
    }
    private System.Collections.IEnumerator FetchUser()
    {
        // Sends the email from the earlier email step together with the typed passcode. Result 0
        // closes the dialog and 1 shows the invalid-passcode error. PHPManager can also set 2 for
        // other server answers, and that code, like -1, changes nothing here.
        yield return StartCoroutine(PHPManager.Instance.FetchUser(ReturningUserEmailIdInput.value,
            ReturningUserPasscodeInput.value));
        if (PHPManager.Instance.FetchUserType == 0) // User fetched in PHP
        {
            HideReturningPasscode();
            HidePanel();
        }

        else if (PHPManager.Instance.FetchUserType == 1) // Passcode incorrect
        {
            ReturningUserPasscodeErrorText.text = "seems like the passcode is invalid.";
            Show(ReturningUserPasscodeError);
        }
    }

    private void ShowOnlineSyncing()
    {
        Show(EnableOnlineSyncing);
    }

    private void HideOnlineSyncing()
    {
        Hide(EnableOnlineSyncing);
    }

    private void ShowNewOrReturningUser()
    {
        Show(NewOrReturningUser);
    }

    private void HideNewOrReturningUser()
    {
        Hide(NewOrReturningUser);
    }

    private void ShowNewUser()
    {
        Show(NewUser);
    }

    private void HideNewUser()
    {
        Hide(NewUser);
    }

    private void ShowReturningUserEmailId()
    {
        Show(ReturningUserEmailId);
    }

    private void HideReturnignUserEmailId()
    {
        Hide(ReturningUserEmailId);
    }

    private void ShowReturningUserPasscode()
    {
        // Also clears the loading overlay, so reaching the passcode step never leaves it on
        // screen.
        LoadingPopup.SetActive(false);
        Show(ReturningUserPasscode);
    }

    private void HideReturningPasscode()
    {
        Hide(ReturningUserPasscode);
    }

    private void ShowAlertOnlineSyncing()
    {
        Show(AlertOnlineSyncing);
    }

    private void HideAlertOnlineSyncing()
    {
        Hide(AlertOnlineSyncing);
    }

    private void Show(GameObject _GameObject)
    {
        NGUITools.SetActive(_GameObject, true);
    }

    private void Hide(GameObject _GameObject)
    {
        NGUITools.SetActive(_GameObject, false);
    }
    bool VerifyEmailAddress(string address)
    {
        string[] tempArray1 = address.Split('@');
        if (tempArray1.Length == 2)
        {
            string[] tempArray2 = tempArray1[1].Split('.');
            if (tempArray2.Length >= 2)
            {
                if (tempArray2[tempArray2.Length - 1].Length == 0) //Last part or starts after '.' dot is invalid.
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }
}
