/*
 * Tests sign-in and sign-out through the login form, using the change-password page as a probe:
 * when that page shows the login button, the admin pages are closed. The password test changes the
 * shared admin password and restores it in finally, because every other test signs in with the
 * default credentials.
 */
using Xunit;

public class SignInTests
{
    [Fact]
    public void WrongPasswordIsRefusedAndRightOneWelcomesTheAdmin()
    {
        Browser wrong = Browser.SignedIn("admin", "not-the-password");
        Assert.Contains("Wrong user name or password", wrong.Html);
        // Without a valid sign-in, the admin page serves the login form instead.
        Assert.Contains("btn_Login", wrong.Get("admincp/ChangePassword.aspx"));

        Assert.Contains("Welcome: admin", Browser.SignedIn().Html);
    }

    [Fact]
    public void SignOutClosesTheAdminPagesAgain()
    {
        Browser b = Browser.SignedIn();
        // No button is clicked; setting __EVENTTARGET reproduces the postback of the master page's
        // sign-out link.
        b.Post(null, ("__EVENTTARGET", "ctl00$LinkButton1"));
        Assert.Contains("btn_Login", b.Html);
        Assert.Contains("btn_Login", b.Get("admincp/ChangePassword.aspx"));
        Assert.DoesNotContain("Welcome:", b.Html);
    }

    [Fact]
    public void ChangedPasswordSignsInAndTheOldOneNoLonger()
    {
        Browser b = Browser.SignedIn();
        b.Post("btn_Update", ("txt_NewPass", "new-secret"));
        try
        {
            Assert.Contains("has been updated successfully", b.Html);
            Assert.Contains("Welcome: admin", Browser.SignedIn("admin", "new-secret").Html);
            Assert.Contains("Wrong user name or password", Browser.SignedIn("admin", "admin").Html);
        }
        finally
        {
            // Runs even when an assertion fails, signing in with the new password to set it back.
            Browser.SignedIn("admin", "new-secret").Post("btn_Update", ("txt_NewPass", "admin"));
        }
    }
}
