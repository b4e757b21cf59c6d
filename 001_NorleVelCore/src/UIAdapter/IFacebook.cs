/*
 * Facebook client contract covering login and logout, posting, permission requests, and account
 * and friend queries that signal completion through callbacks.
 */
using System;
using NorleVel.Core.Mobile;

namespace NorleVel.Core.UIAdapter
{
    /// <summary>
    /// Permissions that AddAccess can request.
    /// </summary>
    public enum FacebookAccessEnum
    {
        PublishStream,
        OfflineAccess,
    }

    public interface IFacebook
    {
        bool IsSessionValid { get; }
        void Login(Action successCallback, Action errorCallback);
        void Logout(Action successCallback);
        void Publish(FacebookPost post, Action successCallback);
        void AddAccess(FacebookAccessEnum access);
        void GetAccountInfo(Action callback);
        void GetFriendList(Action callback);
        int FriendsCount { get; }
        string User { get; }
        long UserId { get; }
        void SetDictionary (TextDictionary newDico);
    }
}
