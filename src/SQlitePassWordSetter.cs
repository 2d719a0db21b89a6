/*
 * Runs in the editor to apply, change or remove the encryption key on an SQLite file through
 * Community.CsharpSqlite. Ticking the checkbox makes OnValidate run SetKey once and untick it.
 * SetKey builds the path from dbPosi and opens the file. It then issues key and rekey calls chosen
 * by passWordState, runs a test SELECT on testOpenTableName to log success or the error, and
 * closes the file.
 */
using UnityEngine;

using System.IO;

using Community.CsharpSqlite;

[ExecuteInEditMode]
public class SQlitePassWordSetter : MonoBehaviour {

    Sqlite3.sqlite3 db;

    /// <summary>
    /// This field hides the inherited Behaviour.enabled, so here it acts only as a trigger
    /// checkbox.
    /// </summary>
    [SerializeField]
    bool enabled;
    [SerializeField]
    string passWord = "abc";     // pass
    [SerializeField]
    string dbName = "Cards.db";
    [SerializeField]
    string testOpenTableName = string.Empty;
    [SerializeField]
    DBPosi dbPosi;
    [SerializeField]
    PassWordState passWordState;

    void OnValidate(){

        // OnValidate fires on any Inspector change, so this guard limits the work to the moment
        // the box is ticked.
        if(!enabled)return;
        SetKey();
        // Clearing the box makes every pass need a fresh tick.
        enabled = false;
    }

    string pathDB;

	void SetKey () {
	    
        // If dbPosi matches neither branch, pathDB keeps the value from an earlier run.
        if(dbPosi == DBPosi.streamingAssets){
            pathDB = Path.Combine( Application.streamingAssetsPath, dbName);
        }else if(dbPosi == DBPosi.persistentData){
        	pathDB = Path.Combine( Application.persistentDataPath, dbName);
        }

        if(File.Exists(pathDB)){

            var errMes = string.Empty;
            // Doubles any embedded quotes and wraps the name, so my"tab becomes "my""tab". A null
            // name is treated as empty.
            var quotedTableName = "\"" + (testOpenTableName ?? string.Empty).Replace("\"", "\"\"") + "\"";

            // If opening fails, nothing is logged and nothing more runs.
            if (Sqlite3.sqlite3_open(pathDB, out db) == Sqlite3.SQLITE_OK) {
                Debug.Log("db Open Success");

                if(passWordState == PassWordState.NewSetKey){

                    // Only a rekey is sent here, with no key call before it.
                    Sqlite3.sqlite3_rekey(db, passWord, passWord.Length);    // とりあえずキーを流してみる

                    if ( Sqlite3.sqlite3_exec(db,"SELECT * FROM " + quotedTableName + ";", null, null, ref errMes) == Sqlite3.SQLITE_OK) {      // クエリの実験
                        Debug.Log("db setKey Success");
                    }else{
                        Debug.Log( errMes );
                        Debug.LogError("Fiaer!!!");
                    }

                }else if( passWordState == PassWordState.ReKey ) {

                    // Both calls use passWord, so the key is supplied and then set to the same
                    // value.
                    Sqlite3.sqlite3_key(db, passWord, passWord.Length);    
                    Sqlite3.sqlite3_rekey(db, passWord, passWord.Length);    // とりあえずリキーを流してみる
                    
                    if ( Sqlite3.sqlite3_exec(db,"SELECT * FROM " + quotedTableName + ";", null, null, ref errMes) == Sqlite3.SQLITE_OK)  {      // クエリの実験
                        Debug.Log("db setReKey Success");
                    }else{
                        Debug.Log( errMes );
                        Debug.LogError("Fiaer!!!");
                    }

                }else if(passWordState == PassWordState.RejectKey){

                    Sqlite3.sqlite3_key(db, passWord, passWord.Length); // リキーで今のキーを流してみて、、、
                    // Rekeying with an empty key of length 0 removes the key before the test
                    // query.
                    Sqlite3.sqlite3_rekey(db, string.Empty, 0);         // NULLのキーで再び流して から開けばOK
                    var result = Sqlite3.sqlite3_key(db, string.Empty, 0);    


                    // Only logs; the test query below still runs.
                    if(result != Sqlite3.SQLITE_OK){
                        Debug.Log("miss");
                    }

                    if ( Sqlite3.sqlite3_exec(db,"SELECT * FROM " + quotedTableName + ";", null, null, ref errMes) == Sqlite3.SQLITE_OK ) {      // クエリの実験
                        Debug.Log("db ReJectKey Success");
                    }else{
                        Debug.Log( errMes );
                        Debug.LogError("Fiaer!!!");
                    }
                
                }

                // Reached only after a successful open, so the handle is closed on that path
                // alone.
                Sqlite3.sqlite3_close(db);
            }

        }else{

            Debug.LogError("db is not exit!!!");

        }

	}
}
