using UnityEngine;

using System.IO;

using Community.CsharpSqlite;

/// <summary>
/// Copies the card database to writable storage, opens it with the key, and runs queries whose rows
/// are gathered by the callback below.
/// </summary>
public class SQliteToClass : MonoBehaviour {
	
    Sqlite3.sqlite3	db;

    [SerializeField]
    TextMesh textMesh;

    [SerializeField]
    string passW = "abc";

    [SerializeField]
    bool exitDelete;

    int nowCardIndexNum;

    public string dbName;  
    public string TabelName = "CardList";

    string pathDB;

    int WHEREStringNum;

    string[]		WHEREStrings = new string[10];

    string 		SortString;

	[SerializeField]
	GameObject 	TextField;

    [SerializeField]
    UILabel		textLabel;

	[SerializeField]
	GameObject	checkBoxIntRoot;

	[SerializeField]
	GameObject	checkBoxSortRoot;

	[SerializeField]
	UILabel		InputFieldLabel;

	[SerializeField]
	UILabel		CountLabel;

	[SerializeField]
	UILabel		TableLabel;

	[SerializeField]
	GameObject	ScroolPanel;
    
	string[] getValue;

	// データベースストリングを返すメソッド dxCallback用
	string[][] queryResultText = new string[1000][];
	string[][] queryCluamText = new string[1000][];
	int callbackCount;
	int callbackCluamLength;

    public void QuerySetUp () {
        
        // DBの保存先
        pathDB = Path.Combine( Application.persistentDataPath, dbName);
        Debug.Log(pathDB);
        // DBの元の保存先
        var sourceCardDBPath = Path.Combine( Application.streamingAssetsPath, dbName);
        
        // Set exitDelete to force a fresh copy from the shipped file on each set up.
        if( exitDelete &&File.Exists( pathDB ) ){
            File.Delete(pathDB);
        }
        
        // Copies when no local file exists or the shipped file is newer, so updates replace old
        // data.
        if( !File.Exists( pathDB ) || File.GetLastWriteTimeUtc( sourceCardDBPath ) > File.GetLastWriteTimeUtc( pathDB ) ){
            
            if ( sourceCardDBPath.Contains("://") ) {   
                // many Android and all iOS use a compressed Jar/Zip file for their StreamingAssets that Unity can't read directly.  This could also be a web address that uses http://
                // so use WWW instead of file.Copy to move it to where we CAN use it
                // Using a WWW screws away your timings though, so we may not have the database if we try and load it right away
                WWW loadDB = new WWW( sourceCardDBPath );	                                // wwwで圧縮されたDBを回収
                // Busy-waits on the main thread until the download ends, freezing the frame until
                // then.
                do { } while( !loadDB.isDone );	                                            // データの取得完了までしばし待機
                
                if( string.IsNullOrEmpty( loadDB.error	) ) {                                // エラー処理
                    File.WriteAllBytes( pathDB, loadDB.bytes );	                            // 読み込んだデータを書き込んで
                }else{
                    if(textMesh)textMesh.text = "errerr" +loadDB.error	;
                    return;
                }
                
            }else if( File.Exists( sourceCardDBPath ) ){
                File.Copy( sourceCardDBPath , pathDB, true );                               // カードデータの入ったDBをストリーミングアセットからデータにコピー
                
            }else{
                Debug.Log("ERROR: the file DB named " +dbName +" doesn't exist in the StreamingAssets Folder, please copy it there.");
                if(textMesh)textMesh.text = "ERROR: the file DB named " +dbName +" doesn't exist in the StreamingAssets Folder, please copy it there." ;
                return;
            }
        }
        if(textMesh)textMesh.text = pathDB + "\n" + sourceCardDBPath;
	}

	// dxCallback用
	public int callback(object arg,long length,	object value,object CluamNames)
	{
		// The arrays double when full, so a query may return more than 1000 rows.
		if (callbackCount == queryResultText.Length) {
			System.Array.Resize (ref queryResultText, callbackCount * 2);
			System.Array.Resize (ref queryCluamText, callbackCount * 2);
		}
		queryCluamText[callbackCount] = (string[])CluamNames;
		queryResultText[callbackCount] = (string[])value;
		callbackCount++;
		// Holds the column count of the latest row only.
		callbackCluamLength = (int)length;

		return 0;
	}

    public bool DatabaseOpen () {
        if(Sqlite3.sqlite3_open( pathDB, out db ) == Sqlite3.SQLITE_OK ){
            // The key must be given right after open, before any read, or pages cannot be decoded.
            Sqlite3.sqlite3_key(db, passW, passW.Length);
            Sqlite3.sqlite3_rekey(db, passW, passW.Length); 
            return true;
        }else{
            Debug.Log(pathDB);
            
            Debug.Log("miss");
            return false;   
        }
    }
    
    public void DatabaseClose () {
        // Writes the key again before closing so the file stays keyed with the current password.
        Sqlite3.sqlite3_rekey(db, passW, passW.Length); 
        Sqlite3.sqlite3_close(db);
    }
    
    // QueryStringを引数として、Queryを発行する。
    public void QuerySend (string QueryString, Sqlite3.dxCallback callBacker = null, string sendMethodName = null) {    // sendMethodNameは結果を渡すメソッド名をはめる場所なので、使用しないときは、NULL
        string errMes = string.Empty;

		// Counters reset per query so results from an earlier query are not reported again.
		callbackCount = 0;
		callbackCluamLength = 0;
        
        if ( Sqlite3.sqlite3_exec(db, QueryString, callBacker,null, ref errMes) == Sqlite3.SQLITE_OK) {      // クエリの実験
    
            //返すもの指定がある場合は実行
            if( callBacker != null && sendMethodName != null )
            {
				// The receiver gets row count, column count, rows and column names in this order.
				object[] returnObjects = new object[4]{callbackCount, callbackCluamLength, queryResultText, queryCluamText};

				SendMessage(sendMethodName,returnObjects);
			}
		}else{
            Debug.Log(errMes);
			if(textMesh)textMesh.text = errMes +"errerr";
		}
    }
}
