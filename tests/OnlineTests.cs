/*
 * Checks the Database calls against FirebaseDatabase's in-memory tree, each test starting from an
 * empty tree with "u1" as the current user. Writes complete asynchronously, so checks poll instead
 * of reading once: Holds and Logged.Soon wait on a tree value or a log line, and Play.Until runs
 * frames until a scene change shows an existence check has finished.
 */
using Firebase.Database;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// The online calls (Database) over the in-memory tree, grouped by what they touch. Their writes
/// finish on pool threads, so each check waits a little for the value it expects.
/// </summary>
public class OnlineTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this reset runs before every test and the
    /// "user_info/u1" paths begin empty.
    /// </summary>
    public OnlineTests()
    {
        FirebaseDatabase.Reset();
        GM.userID = "u1";
    }

    [Fact]
    public void TheUserCallsAddThePlayerLoadTheMenuAndSignIn()
    {
        Play.Boot("Shop");
        Database.checkUserExist("u1");
        // The Sleep(1) inside the condition lets the pool threads run; the switch to MainMenu is
        // the only sign here that the check has finished, and it gets at most 1000 frames.
        Assert.True(Play.Until(() => { Thread.Sleep(1); return Engine.SceneName == "MainMenu"; }, 1000));
        Holds("user_info/u1/userID", "u1");
        Holds("user_info/u1/total_point", 0L);

        // A player already there keeps the points.
        Database.AddPoint(5);
        Holds("user_info/u1/total_point", 5L);
        // Booting back into Shop makes the next switch to MainMenu visible again.
        Play.Boot("Shop");
        Database.checkUserExist("u1");
        Assert.True(Play.Until(() => { Thread.Sleep(1); return Engine.SceneName == "MainMenu"; }, 1000));
        // Once the scene has switched, the check has finished, so a plain read is enough: 5 shows
        // the existing record was not reset to 0.
        Assert.Equal(5L, FirebaseDatabase.ValueAt("user_info/u1/total_point"));

        using (Logged log = new Logged())
        {
            Database.SignInWithPass();
            Assert.Equal(1, log.Count("Sign-in stand-in: created and signed in"));
        }
    }

    [Fact]
    public void ThePointCallsCountForTheCurrentPlayer()
    {
        Database.AddUser("u1");
        // One AddPoint also raises total_play, so after this single call it is 1.
        Database.AddPoint(5);
        Database.AddTmpPoint(4);
        Database.AddPointHolder(7);
        Holds("user_info/u1/total_point", 5L);
        Holds("user_info/u1/total_play", 1L);
        Holds("user_info/u1/tmp_point", 4L);
        Holds("user_info/u1/point_holder", 7L);

        using (Logged log = new Logged())
        {
            // With 0 the read logs tmp_point, so the test waits for that line before checking the
            // path line.
            Database.ReadPoint(0);
            Assert.True(Logged.Soon(() => log.Text.Contains("Value: tmp_point 4")));
            Assert.Contains("tmp: https://game-db.example/user_info/u1/tmp_point", log.Text);
        }
    }

    [Fact]
    public void APaymentTakesTheNextIndexAndHoldsItsPoints()
    {
        Database.AddUser("u1");
        Database.AddPoint(5);
        Holds("user_info/u1/total_point", 5L);
        Holds("user_info/u1/total_play", 1L);

        // Worked numbers: the payment index goes from 0 to 1 and the entry is stored under 1,
        // total_point drops from 5 to 2, point_holder goes from 0 to 3, and total_play stays 1.
        Database.RequestPayment("a@b.c", 3);
        Holds("payment/index", 1L);
        Holds("payment/1/userID", "u1");
        Holds("payment/1/email", "a@b.c");
        Holds("payment/1/coin", 3L);
        Holds("payment/1/state", "NEW");
        Holds("user_info/u1/total_point", 2L);
        Holds("user_info/u1/point_holder", 3L);
        Holds("user_info/u1/total_play", 1L);

        // It only reads the player's payments back: the tree stays as it was.
        object before = FirebaseDatabase.ValueAt("");
        Database.GetHistoryPayment();
        // There is no completion signal to wait on, so a fixed pause gives the read time to finish
        // before the snapshot is compared.
        Thread.Sleep(50);
        Assert.Equal(before, FirebaseDatabase.ValueAt(""));
    }

    [Fact]
    public void TheShareLinkAndTheLastShareTimeAreReadFromTheTree()
    {
        // The flag is cleared first so the wait below sees this call finish, not an earlier one.
        Database.isGotShare = false;
        Database.getLinkShare();
        Assert.True(Logged.Soon(() => Database.isGotShare));
        Assert.Equal(FirebaseDatabase.ValueAt("gamezombie/share_link"), GM.linkShare);

        // With no link stored the one already had stays.
        string link = GM.linkShare;
        FirebaseDatabase.DefaultInstance.GetReference("gamezombie/share_link").SetValueAsync(null);
        Database.isGotShare = false;
        Database.getLinkShare();
        Assert.True(Logged.Soon(() => Database.isGotShare));
        Assert.Equal(link, GM.linkShare);

        // timeShare is stored under the device identifier, not under GM.userID.
        FirebaseDatabase.DefaultInstance.GetReference("user_info/" + SystemInfo.deviceUniqueIdentifier + "/timeShare").SetValueAsync(1234);
        using (Logged log = new Logged())
        {
            Assert.False(Database.IsShare());
            Assert.True(Logged.Soon(() => log.Text.Contains("Value: timeShare 1234")));
            Database.ShareGetGem();
            Assert.Contains("time 0 . ", log.Text);
        }
    }

    private static void Holds(string path, object value)
    {
        // The result of Soon is ignored; the Assert that follows reports the expected and actual
        // values if the write never landed.
        Logged.Soon(() => Equals(value, FirebaseDatabase.ValueAt(path)));
        Assert.Equal(value, FirebaseDatabase.ValueAt(path));
    }
}
