using System;

namespace NewProject
{
    /// <summary>
    /// simple interface to change a user's email address
    /// </summary>
    public interface IChangeEmail
    {
        /// <summary>
        /// Platform contract: SettingsPage calls this only with non-empty text and does not wait
        /// for a result.
        /// </summary>
        void Change(String email);
    }
    /// <summary>
    /// simple interface to find the current user
    /// </summary>
    public interface ICurrentUser
    {
        /// <summary>
        /// Returns nothing, so any user found must be handed back through shared state rather than
        /// a return value.
        /// </summary>
        void findUser();
    }
    /// <summary>
    /// simple interface to find the assessment data for the current user saved on the database
    /// </summary>
    public interface IFindAssData
    {
        /// <summary>
        /// No parameters and no return value, so the results have to be stored somewhere the caller
        /// can read them.
        /// </summary>
        void DataSearch();
    }
    /// <summary>
    /// simple interface to search for messages
    /// </summary>
    public interface IFindMessage
    {
        /// <summary>
        /// Takes no input, so the search terms and the results both live outside this contract.
        /// </summary>
        void Search();
    }
    /// <summary>
    /// simple interface to find the user data for the current user saved on the database
    /// </summary>
    public interface IFindUserData
    {
        void DataSearch();
    }
    /// <summary>
    /// simple interface to open a pdf on the native side
    /// </summary>
    public interface IOpenPdf
    {
        /// <summary>
        /// PDFSource is passed through unchanged to the native viewer.
        /// </summary>
        void OpenView(string PDFSource);
    }
    /// <summary>
    /// simple interface to register the user
    /// </summary>
    public interface IRegisterUser
    {
        void Register(String userName, String userEmail, String userPassword);
    }
    /// <summary>
    /// simple interface to reset the users password on the current account
    /// </summary>
    public interface IResetPassword
    {
        /// <summary>
        /// SettingsPage calls this with an empty string, so implementations cannot rely on the
        /// argument holding an address.
        /// </summary>
        void Reset(String email);
    }
    /// <summary>
    /// simple interface to log a user in
    /// </summary>
    public interface ISignIn
    {
        /// <summary>
        /// No result is returned, so success or failure must be reported by other means.
        /// </summary>
        void SignIn(String userEmail, String userPassword);
    }
    /// <summary>
    /// simple interface to sign the user out
    /// </summary>
    public interface ISignOut
    {
        void SignOut();
    }
}
