/*
 * Wraps Firebase Realtime Database and Auth calls for the game: user records live under user_info
 * keyed by id, and payout requests live under payment with a running index. Counters are changed
 * by reading the stored number and writing back the sum in a Task continuation. These calls are
 * started and not awaited, so callers regain control before data is written. Point methods act on
 * GM.userID, which must be set first, while IsShare keys by the device identifier.
 */
using UnityEngine;
using System;
using Firebase;
using Firebase.Database;
using Firebase.Unity.Editor;
using Firebase.Auth;
using Firebase.Extensions;

public class Database
{

    /// <summary>
    /// Set true once the share-link read in getLinkShare completes, whether or not a link was
    /// found, so callers can poll for that asynchronous result.
    /// </summary>
    public static bool isGotShare = false;


    /// <summary>
    /// Downloads the whole user_info node and compares each child key with userID, creating a
    /// record only when none matches, because AddUser overwrites the node and would reset an
    /// existing user's counters. ContinueWithOnMainThread is used because SceneManager.LoadScene
    /// must run on Unity's main thread. MainMenu loads after a failed read too, and right after
    /// AddUser starts, without waiting for its write.
    /// </summary>
    public static void checkUserExist(string userID)
    {

        // Points the default app at the database for editor runs; AddTmpPoint, AddPoint and
        // AddPointHolder do not make this call themselves.
        FirebaseEditorExtensions.SetEditorDatabaseUrl(FirebaseApp.DefaultInstance, "https://game-db.example/");

        FirebaseDatabase.DefaultInstance
          .GetReference("user_info").GetValueAsync().ContinueWithOnMainThread(task =>
          {
              if (task.IsFaulted)
              {
                  Debug.LogError("Reading the users encountered an error: " + task.Exception);
                  UnityEngine.SceneManagement.SceneManager.LoadScene("MainMenu");
              }
              else if (task.IsCompleted)
              {
                  DataSnapshot snapshot = task.Result;
                  bool exist = false;

                  foreach (DataSnapshot child in snapshot.Children)
                  {
                      if (userID.CompareTo(child.Key) == 0)
                      {
                          exist = true;
                      }



                  }

                  if (!exist)
                      AddUser(userID);
                  UnityEngine.SceneManagement.SceneManager.LoadScene("MainMenu");

              }
          });
    }

    /// <summary>
    /// Serializes a new User with JsonUtility, whose public field names become the stored keys, and
    /// writes it over user_info/&lt;id&gt;. Its int counters go in as 0, which the later int.Parse
    /// reads depend on.
    /// </summary>
    public static void AddUser(string id, string email = "")
    {


        FirebaseEditorExtensions.SetEditorDatabaseUrl(FirebaseApp.DefaultInstance, "https://game-db.example/");

        User user = new User(id, email);

        string json = JsonUtility.ToJson(user);
        DatabaseReference reference = FirebaseDatabase.DefaultInstance.RootReference;
        reference.Child("user_info").Child(id).SetRawJsonValueAsync(json);


    }

    /// <summary>
    /// Adds point to GM.userID's tmp_point by parsing the raw JSON number and writing the sum, e.g.
    /// stored 40 plus 15 writes 55; a negative point subtracts.
    /// </summary>
    public static void AddTmpPoint(int point)
    {

        DatabaseReference reference = FirebaseDatabase.DefaultInstance.RootReference;
        DatabaseReference userRef = reference.Child("user_info").Child(GM.userID);
        if (userRef != null)
        {
            DatabaseReference tmpPoint = userRef.Child("tmp_point");
            tmpPoint.GetValueAsync().ContinueWith(
            task =>
            {
                if (task.IsCompleted)
                {
                    DataSnapshot dataValue = task.Result;
                    int tmp = int.Parse(dataValue.GetRawJsonValue());
                    tmpPoint.SetValueAsync(tmp + point);
                }
            });
        }
    }

    //type 1 add total_play, type 2, if you don't want to add total_play
    public static void AddPoint(int point, int type = 1)
    {
        DatabaseReference reference = FirebaseDatabase.DefaultInstance.RootReference;
        DatabaseReference userRef = reference.Child("user_info").Child(GM.userID);
        if (userRef != null)
        {
            DatabaseReference totalPlay = userRef.Child("total_play");
            // The if has no braces, so it governs only the total_play read-and-increment chain
            // below, and the total_point update always runs. E.g. AddPoint(50) with total_play 3
            // and total_point 120 writes 4 and 170; AddPoint(-30, 2) writes only total_point, as
            // 90.
            if (type == 1)

                totalPlay.GetValueAsync().ContinueWith(
                task =>
                {
                    if (task.IsCompleted)
                    {
                        DataSnapshot dataValue = task.Result;
                        int tmp = int.Parse(dataValue.GetRawJsonValue());
                        totalPlay.SetValueAsync(tmp + 1);
                    }
                });
            DatabaseReference totalPoint = userRef.Child("total_point");
            totalPoint.GetValueAsync().ContinueWith(
            task =>
            {
                if (task.IsCompleted)
                {
                    DataSnapshot dataValue = task.Result;
                    int tmp = int.Parse(dataValue.GetRawJsonValue());
                    totalPoint.SetValueAsync(tmp + point);
                }
            });
        }

    }

    /// <summary>
    /// Overwrites point_holder with point rather than adding to it, with no read first.
    /// </summary>
    public static void AddPointHolder(int point)
    {

        DatabaseReference reference = FirebaseDatabase.DefaultInstance.RootReference;
        DatabaseReference userRef = reference.Child("user_info").Child(GM.userID);
        DatabaseReference pointHolder = userRef.Child("point_holder");
        pointHolder.SetValueAsync(point);
    }

    /// <summary>
    /// Reads GM.userID's tmp_point and logs its key and raw JSON value.
    /// </summary>
    public static void ReadPoint(int point)
    {
        FirebaseEditorExtensions.SetEditorDatabaseUrl(FirebaseApp.DefaultInstance, "https://game-db.example/");

        DatabaseReference reference = FirebaseDatabase.DefaultInstance.RootReference;
        DatabaseReference userRef = reference.Child("user_info").Child(GM.userID);
        DatabaseReference tmpPoint = userRef.Child("tmp_point");
        Debug.Log("tmp: " + tmpPoint);

        tmpPoint.GetValueAsync().ContinueWith(
            task =>
           {
               if (task.IsCompleted)
               {
                   DataSnapshot dataValue = task.Result;
                   int tmp = int.Parse(dataValue.GetRawJsonValue());
                   Debug.Log("Value: " + dataValue.Key + " " + dataValue.GetRawJsonValue());

               }
           });
    }

    /// <summary>
    /// Files a payout request: reads payment/index, adds one, stores a Payment with state NEW under
    /// that number, then writes the new index back. E.g. index 4 puts the request at payment/5 and
    /// sets index to 5.
    /// </summary>
    public static void RequestPayment(string mail, int WCpoint)
    {
        FirebaseEditorExtensions.SetEditorDatabaseUrl(FirebaseApp.DefaultInstance, "https://game-db.example/");

        DatabaseReference dbRef = FirebaseDatabase.DefaultInstance.RootReference;
        DatabaseReference payment = dbRef.Child("payment");
        DatabaseReference index = payment.Child("index");
        index.GetValueAsync().ContinueWith(indextask =>
          {
              if (indextask.IsCompleted)
              {
                  DataSnapshot dataValue = indextask.Result;
                  int idx = int.Parse(dataValue.GetRawJsonValue()) + 1;
                  Payment pay = new Payment(GM.userID, mail, WCpoint);
                  string json = JsonUtility.ToJson(pay);
                  dbRef.Child("payment").Child(idx.ToString()).SetRawJsonValueAsync(json);
                  payment.Child("index").SetValueAsync(idx);
              }
          });

        // Runs as soon as the index read is started, not after the request is stored. It deducts
        // WCpoint from total_point without counting a play (type 2) and sets point_holder to
        // WCpoint.
        AddPoint(-WCpoint, 2);
        AddPointHolder(WCpoint);
    }

    /// <summary>
    /// Loads the whole payment node. For each entry whose userID equals GM.userID, it rebuilds a
    /// Payment from coin, state and time_request through the history constructor. A faulted read is
    /// ignored.
    /// </summary>
    public static void GetHistoryPayment()
    {
        FirebaseEditorExtensions.SetEditorDatabaseUrl(FirebaseApp.DefaultInstance, "https://game-db.example/");

        DatabaseReference dbRef = FirebaseDatabase.DefaultInstance.RootReference;
        DatabaseReference paymentRef = dbRef.Child("payment");

        FirebaseDatabase.DefaultInstance
                  .GetReference("payment").GetValueAsync().ContinueWith(task =>
                  {
                      if (task.IsFaulted) { }
                      else if (task.IsCompleted)
                      {
                          DataSnapshot snapshot = task.Result;

                          foreach (DataSnapshot child in snapshot.Children)
                          {

                              if (GM.userID.CompareTo(child.Child("userID").GetValue(false).ToString()) == 0)
                              {
                                  Payment temp = new Payment(int.Parse(child.Child("coin").GetValue(false).ToString()), child.Child("state").GetValue(false).ToString(), child.Child("time_request").GetValue(false).ToString());
                              }
                          }
                      }
                  });

    }

    //share
    public static bool IsShare()
    {
        // Reads timeShare from the record keyed by SystemInfo.deviceUniqueIdentifier rather than
        // GM.userID, and only logs it beside ServerValue.Timestamp.
        FirebaseEditorExtensions.SetEditorDatabaseUrl(FirebaseApp.DefaultInstance, "https://game-db.example/");

        DatabaseReference dbRef = FirebaseDatabase.DefaultInstance.RootReference;
        var deviceId = SystemInfo.deviceUniqueIdentifier;

        DatabaseReference userInfo = dbRef.Child("user_info").Child(deviceId);
        if (userInfo == null) return true;
        DatabaseReference lastShare = userInfo.Child("timeShare");
        lastShare.GetValueAsync().ContinueWith(
           task =>
          {
              if (task.IsCompleted)
              {
                  DataSnapshot dataValue = task.Result;
                  int timeShare = int.Parse(dataValue.GetRawJsonValue());
                  Debug.Log("Value: " + dataValue.Key + " " + dataValue.GetRawJsonValue() + "   " + (ServerValue.Timestamp));

              }
          });
        // Reached at once after the read is started, so the returned value does not depend on the
        // stored timeShare.
        return false;
    }

    public static void ShareGetGem()
    {
        NetworkMessageInfo messageInfo = new NetworkMessageInfo();
        Debug.Log("time " + messageInfo.timestamp * 1000d + " . ");
    }

    public static void getLinkShare()
    {
        FirebaseEditorExtensions.SetEditorDatabaseUrl(FirebaseApp.DefaultInstance, "https://game-db.example/");

        DatabaseReference dbRef = FirebaseDatabase.DefaultInstance.RootReference;
        var deviceId = SystemInfo.deviceUniqueIdentifier;

        DatabaseReference shareLink = dbRef.Child("gamezombie").Child("share_link");
        if (shareLink != null)
            shareLink.GetValueAsync().ContinueWith(
           task =>
          {
              if (task.IsCompleted)
              {
                  DataSnapshot dataValue = task.Result;
                  // Convert.ToString turns a null value into an empty string, so GM.linkShare
                  // keeps its previous value when no link is stored, while isGotShare is still
                  // set.
                  var returnData = Convert.ToString(dataValue.GetValue(false));
                  if (returnData != null && returnData.Length != 0)
                  {
                      GM.linkShare = returnData;

                  }
                  isGotShare = true;


              }
          });
    }


    /// <summary>
    /// Passes the Facebook access token string to custom-token sign-in. Cancellation and faults end
    /// the continuation without logging, and the signed-in user is held only in a local.
    /// </summary>
    void SignIn(FirebaseAuth auth, Facebook.Unity.AccessToken accessToken)
    {
        auth.SignInWithCustomTokenAsync(accessToken.TokenString).ContinueWith(task =>
        {
            if (task.IsCanceled)
            {
                return;
            }
            if (task.IsFaulted)
            {
                return;
            }

            Firebase.Auth.FirebaseUser newUser = task.Result;
        });
    }

    /// <summary>
    /// Creates an email/password account on the default FirebaseAuth and logs cancellation or
    /// failure; on success the new user is kept only in a local.
    /// </summary>
    public static void SignInWithPass()
    {
        FirebaseAuth auth = FirebaseAuth.DefaultInstance;
        auth.CreateUserWithEmailAndPasswordAsync("player@mail.example", "PASSWORD_PLACEHOLDER").ContinueWith(task =>
        {
            if (task.IsCanceled)
            {
                Debug.LogError("CreateUserWithEmailAndPasswordAsync was canceled.");
                return;
            }
            if (task.IsFaulted)
            {
                Debug.LogError("CreateUserWithEmailAndPasswordAsync encountered an error: " + task.Exception);
                return;
            }

            // Firebase user has been created.
            Firebase.Auth.FirebaseUser newUser = task.Result;
        });
    }

    /// <summary>
    /// Signs in anonymously and, on success, signs straight back out, so no session remains
    /// afterwards.
    /// </summary>
    void SignInAno()
    {
        FirebaseAuth auth = FirebaseAuth.DefaultInstance;

        auth.SignInAnonymouslyAsync().ContinueWith(authTask =>
        {
            if (authTask.IsCanceled)
            {
                Debug.Log("Sign-in canceled.");
            }
            else if (authTask.IsFaulted)
            {
                Debug.Log("Sign-in encountered an error.");
                Debug.Log(authTask.Exception.ToString());
            }
            else if (authTask.IsCompleted)
            {
                Debug.Log("Signed in as user.");
                Debug.Log("Signing out.");
                auth.SignOut();
            }
        });
    }
}

/// <summary>
/// One payment entry; its field names are the keys JsonUtility writes and that GetHistoryPayment
/// reads back.
/// </summary>
public class Payment
{
    public string userID, email, phone, time_request, state;
    public int coin;
    /// <summary>
    /// Used for new requests: state starts as NEW, time_request is empty and phone is left unset.
    /// </summary>
    public Payment(string id, string mail, int coinNum)
    {
        userID = id;
        email = mail;
        time_request = "";
        state = "NEW";
        coin = coinNum;
    }
    /// <summary>
    /// History constructor: fills only coin, state and time_request, leaving userID and email
    /// unset.
    /// </summary>
    public Payment(int coinNum, string statePay, string time)
    {
        state = statePay;
        coin = coinNum;
        time_request = time;
    }


}

/// <summary>
/// One user_info record. total_point, total_play, tmp_point and point_holder are the keys the point
/// methods read and update, so renaming a field changes the stored key.
/// </summary>
public class User
{
    public string userID, email, phone, user_name;
    public int total_point, total_play, number_buy_hint, number_ads_view, number_use_remain_day, tmp_point, point_holder;
    public User(string id, string mail = "")
    {
        userID = id;
        email = mail;
    }
}
