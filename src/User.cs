/*
 * Serializable records that JSONSystem writes and reads; ListUser starts with an empty list so new
 * users can be appended.
 */
using System.Collections.Generic;
using UnityEngine;

// Setting up JSON Objects
[System.Serializable]
public class User
{
    public string username;
    public string password;
    public string phoneNumber;
}

[System.Serializable]
public class ListUser
{
    public List<User> lstUser;

    public ListUser() 
    {
        lstUser = new List<User>();
    }
}
