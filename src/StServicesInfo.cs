/*
 * Collects web service endpoints as static strings built from two base addresses, plus fixed
 * account defaults. Each property concatenates on every read, so changing baseUrl or megaUrl at
 * runtime redirects every endpoint derived from it. Most user and storage endpoints end with a
 * query parameter name, and callers append the value directly.
 */
using UnityEngine;

public class StServicesInfo
{
	public static 	string baseUrl 	= "http://game-service.example/";
	
	// thong tin server
	public static 	string serverInfo 	{ get{ return baseUrl + "serverinfo/get";} }
	
	// user
	public static 	string login 	{ get{ return baseUrl + "user/login?p="; } }
	public static 	string checkexist { get{ return baseUrl + "user/checkexist?p="; } }
	public static 	string register { get{ return baseUrl + "user/register?p="; } }
	public static 	string forgotpass { get{ return baseUrl + "user/forgotpwd?p="; } }
	public static 	string logout 	{ get{ return baseUrl + "user/logout?p="; } }
	public static 	string getUserInfo 	{ get{ return baseUrl + "user/get?p="; } }
	
	public static 	string getGameData { get{ return baseUrl + "rb/storage/get?p="; } }
	public static 	string putGameData { get{ return baseUrl + "rb/storage/put?p="; } }
	
	//mega
	public static 	string megaUrl = "http://game-ranking.example/boom/";

	/// <summary>
	/// The user value is appended straight after U=.
	/// </summary>
	public static 	string leaderBoard { get{ return megaUrl + "getrank.php?U="; } }
	public static 	string gameInfo { get{ return megaUrl + "getinfo.php"; } }
	public static 	string ack { get{ return megaUrl + "addgem_re.php?U="; } }

	public static 	string passwdDefault { get{ return "123456"; } }
	public static 	string domainEmail { get{ return "@game-service.example"; } }
	public static 	bool genderDefault { get{ return true; } }
	public static 	string listServer  { get{ return megaUrl + "getserverlist3.php"; } }
}
