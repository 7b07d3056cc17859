/*
 * Runs the startup resource update. ClientStart loads the font, common atlas, language text and
 * update view from local bundles, then starts CheckAssetsUpdate on the AppStart component.
 * CheckAssetsUpdate compares the version files from persistentDataPath, StreamingAssets and the
 * server, diffs the local and server file lists by md5, and downloads changed bundles into
 * persistentDataPath. It then stores the new list and version file. The static state
 * (NetWorkState, the lists, sizes and flags) is shared between the coroutine, the update view and
 * OnButtonClick, which releases the coroutine's wait loops.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using UnityEngine;
using com.game.manager;
using com.game.start;
using com.game.module;

public class ClientUpdate
{
	/// <summary>
	/// 此变量建议只在单机测试时使用
	/// </summary>
	public static string ServerAssetVersionForTest;
	
	private string codeMd5;
	
	private AssetBundle commonAssetBundle;
	
	private AssetBundle fontAssetBundle;
	
	/// <summary>
	/// 运行时数据文件persistentDataPath 目录
	/// </summary>
	public static readonly string persistentDataPath = "file:///"+Application.persistentDataPath+"/";
	
	/// <summary>
	/// Top folder of every server-side path built by GetVersionName.
	/// </summary>
	private static string root = "StreamingAssets";
	
	/// <summary>
	/// 更新AB文件时需要的文件列表
	/// </summary>
	public static readonly string assetListFileName = "AssetsList.assetbundle";
	
	/// <summary>
	/// 更新AB文件时需要的版本文件
	/// </summary>
	public static readonly string versionFileName = "Version.assetbundle";
	
	/// <summary>
	/// 需要通过AB文件读取资源的Font文件路径
	/// </summary>
	public static readonly string fontAssetFileName = "UI/Font/SimHei.assetbundle";
	
	/// <summary>
	/// 需要通过AB文件读取资源的公共文件路径
	/// </summary>
	public static readonly string commonAssetFileName = "UI/Common/common.assetbundle";
	
	/// <summary>
	/// 语言配置存储文件
	/// </summary>
	public static readonly string language = "Xml/zh.assetbundle";
	
	/// <summary>
	/// 文件扩展名
	/// </summary>
	public static readonly string fileExtension = ".assetbundle";
	
	/// <summary>
	/// StreamingAssets 目录的访问路径，Android 下不加 file:/// 前缀
	/// </summary>
	public static string dataPathURL {
		get {
			if(Application.platform == RuntimePlatform.Android)
				return Application.streamingAssetsPath+"/";		
			return "file:///"+Application.streamingAssetsPath+"/";
		}
	}
	
	/// <summary>
	/// 缓存当前文件数据字典
	/// </summary>
	private static readonly Dictionary<string,AssetFileDes> currentAssetFiles=new Dictionary<string, AssetFileDes>();
	
	/// <summary>
	/// 缓存需要下载的文件文件列表
	/// </summary>
	public static List<AssetFileDes> downLoadList=new List<AssetFileDes>();
	
	/// <summary>
	/// Set to true once ClientStart starts loading local bundles.
	/// </summary>
	public static bool updateInit = false;
	
	/// <summary>
	/// Set to true when CheckAssetsUpdate reaches its end or when the server version file cannot be
	/// fetched. The exits for a new APK, a missing server list, or a failed download or write leave
	/// it false.
	/// </summary>
	public static bool updateFinish = false;
	
	/// <summary>
	/// 获取资源列表总大小
	/// </summary>
	public static int totalSize{ get; private set;}
	
	/// <summary>
	/// 获取已下载资源列表大小
	/// </summary>
	public static int downedSize{ get; private set;}
	
	/// <summary>
	/// 网络状态0不可用，1，判断中，2，非wifi模式下询问玩家，3，继续运行
	/// </summary>
	private static int NetWorkState = 1;
	
	/// <summary>
	/// Base address of the update server, chosen per platform; GetVersionName supplies the relative
	/// path appended to it.
	/// </summary>
	public static string serverURL
	{
		
		get
		{
			if(Application.platform == RuntimePlatform.IPhonePlayer)
			{
				return "http://cdn.publisher.example/mobile/Iphone/";
			}
			else if(Application.platform == RuntimePlatform.WindowsPlayer)
			{
				return "http://172.16.10.139/download/mobile/Windows/";
			}
			else if(Application.platform == RuntimePlatform.WindowsEditor)
			{
				return "http://172.16.10.139/download/mobile/Android/";
			}
			return "http://cdn.distributor.example/game/tw/";
		}
	}
	
	/// <summary>
	/// Page opened by OnButtonClick in state 0, which CheckAssetsUpdate sets when the server
	/// reports a newer APK on Android.
	/// </summary>
	public static string OpenURL
	{
		get
		{
			if(Application.platform == RuntimePlatform.IPhonePlayer)
			{
				return "https://msg.publisher.example";
			}
			else if(Application.platform == RuntimePlatform.WindowsPlayer)
			{
				return "http://172.16.10.139/download/mobile";
			}
			else if(Application.platform == RuntimePlatform.WindowsEditor)
			{
				return "http://172.16.10.139/download/mobile";
			}
			return "http://www.distributor.example/code/game/download?cid=28&gid=GAME_ID";
		}
	}
	
	/// <summary>
	/// Needs a GameObject with an AppStart component, which later runs CheckAssetsUpdate. With init
	/// false it first keeps the object alive across scene loads and instantiates the UIRoot prefab
	/// under it at z -30. With init true the UIRoot must already exist, since the viewtree lookup
	/// below depends on it.
	/// </summary>
	public static IEnumerator ClientStart(GameObject gameObject,UpdateFinish call,bool init = false)
	{	
		// Keeps the screen on during a possibly long download.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
        if (!init)
        {
            UnityEngine.Object.DontDestroyOnLoad(gameObject);
            AddChild(gameObject, Resources.Load("zh_CN/prefab/ui/UIRoot") as GameObject, -30);

        }
        // ViewTree.go and Viewport.go both point at the same viewtree node.
        ViewTree.go = gameObject.transform.Find("uiroot(Clone)/viewtree").gameObject;
        Viewport.go = gameObject.transform.Find("uiroot(Clone)/viewtree").gameObject;
		
		updateInit = true;
		string fontPath = GetLocalAssetBundlePath(fontAssetFileName);
		// The font and common atlas bundles stay loaded until after the update view is shown. They
		// are then released with Unload(false), so assets already taken from them stay alive.
		WWW fontAsset = new WWW(fontPath);
		Debug.Log("获取本地字体文件");
		yield return fontAsset;
		if(fontAsset.error != null)
		{
			Debug.LogError("获取本地字体文件失败");
			fontAsset.Dispose();
			yield break;
		}
		AssetBundle font = fontAsset.assetBundle;
		
		string commonPath = GetLocalAssetBundlePath(commonAssetFileName);
		WWW commonAsset = new WWW(commonPath);
		yield return commonAsset;
		if(commonAsset.error != null)
		{
			Debug.LogError("获取本地common图集失败");
			commonAsset.Dispose();
			fontAsset.assetBundle.Unload(false);
			fontAsset.Dispose();
			yield break;
		}
		AssetBundle commom = commonAsset.assetBundle;
		
		string languagePath = GetLocalAssetBundlePath(language);
		WWW languageAsset = new WWW(languagePath);
		yield return languageAsset;
		if(languageAsset.error != null)
		{
			Debug.LogError("获取语言文件失败:"+languagePath);
			languageAsset.Dispose();
			yield break;
		}
		// The language bundle's main asset is a text table handed to LanguageManager; the bundle
		// is unloaded with its assets once the text is read.
		TextAsset words = languageAsset.assetBundle.mainAsset as TextAsset;
		LanguageManager.SetUp(words.text);
		words = null;
		languageAsset.assetBundle.Unload(true);
		languageAsset.Dispose();
		
		UpdateView view = UpdateView.Instance;
		
		//更新界面未下载前从本地读取
		string updateViewPath = GetLocalAssetBundlePath(view.url);
		WWW updateView = new WWW(updateViewPath);
		
		yield return updateView;
		// The startup logo is removed as soon as the view request finishes, whether or not it
		// succeeded.
		GameObject logo = gameObject.transform.Find("uiroot(Clone)/viewtree/Logo").gameObject;
		UnityEngine.Object.DestroyImmediate(logo);
		if(updateView.error != null)
		{
			Debug.LogError("获取本地加载文件View失败");
			updateView.Dispose();
			yield break;
		}
		
		// openView builds view.obj from the bundle's main prefab, which is then placed at the
		// origin of the view tree with identity rotation and unit scale.
		view.openView(updateView.assetBundle.mainAsset as GameObject);
		view.obj.transform.parent = ViewTree.go.transform;
		view.obj.transform.localPosition = new Vector3(0F,0F,0F);
		view.obj.transform.localRotation = Quaternion.identity;
		view.obj.transform.localScale = Vector3.one;
		
		updateView.assetBundle.Unload(false);
		
		// Waits one frame before ShowModel.
		yield return 0;
		
		view.ShowModel();
		
		commonAsset.assetBundle.Unload(false);
		
		fontAsset.assetBundle.Unload(false);
		
		commonAsset.Dispose();
		
		fontAsset.Dispose();
		// The update check runs as its own coroutine on AppStart, so this coroutine ends here.
		gameObject.GetComponent<AppStart>().StartCoroutine(CheckAssetsUpdate(call, view));
	}

	/// <summary>
	/// 更新时测试
	/// </summary>
	public static IEnumerator TestAssetUpdate(GameObject gameObject,UpdateFinish call)
	{
		// Repeats the view part of ClientStart without loading the font, common atlas or language.
		// It relies on ViewTree.go having been set by an earlier ClientStart and puts the view on
		// the TopUI layer.
		UpdateView view = UpdateView.Instance;
		
		//更新界面未下载前从本地读取
		string updateViewPath = GetLocalAssetBundlePath(view.url);
		WWW updateView = new WWW(updateViewPath);
		
		yield return updateView;
		if(updateView.error != null)
		{
			Debug.LogError("获取本地加载文件View失败");
			updateView.Dispose();
			yield break;
		}
		
		GameObject viewGameobject = updateView.assetBundle.mainAsset as GameObject;
		NGUITools.SetLayer(viewGameobject, LayerMask.NameToLayer("TopUI"));
		view.openView(viewGameobject);
		view.obj.transform.parent = ViewTree.go.transform;
		view.obj.transform.localPosition = new Vector3(0F,0F,0F);
		view.obj.transform.localRotation = Quaternion.identity;
		view.obj.transform.localScale = Vector3.one;
		
		updateView.assetBundle.Unload(false);
		
		yield return 0;
		
		gameObject.GetComponent<AppStart>().StartCoroutine(CheckAssetsUpdate(call, view));
	}
	
	/// <summary>
	/// 资源文件版本更新检查
	/// </summary>
	/// <returns>A <see cref="IEnumerator"/></returns>
	private static IEnumerator CheckAssetsUpdate (UpdateFinish call, UpdateView view)
	{
		// The lists and size are static, so they are reset before each check.
		currentAssetFiles.Clear ();
		downLoadList.Clear ();
		totalSize = 0;

		string localAssetVersion = string.Empty;
		string localApkVersion = string.Empty;
		
		//初始化时判断更新包的版本与本地版本进行比较，包内版本高于本地则删除本地所有文件
		DirectoryInfo storeDir = new DirectoryInfo (Application.persistentDataPath + "/");
		if (storeDir.Exists) {
			FileInfo versionfile = new FileInfo (Application.persistentDataPath + "/" + versionFileName);
			if (versionfile.Exists) {//存在本地，判断本地版本文件	
				// With the stored file present, this resolves to the persistentDataPath copy.
				string localVersionPath = GetLocalAssetBundlePath(versionFileName);
				WWW versionAsset = new WWW (localVersionPath);
				yield return versionAsset;
				if (versionAsset.error != null) {	
					Debug.LogError ("获取本地版本文件失败");
					versionAsset.Dispose ();
				} else {
					TextAsset localTxt = versionAsset.assetBundle.mainAsset as TextAsset;
					string[] localVers = getVersionString (localTxt.text);
					if (localVers.Length == 2) {
						localApkVersion = localVers [0];
						localAssetVersion = localVers [1];
					}
					localTxt = null;
					versionAsset.assetBundle.Unload (true);
					versionAsset.Dispose ();
				}
			} 
		}

		// The packaged version is read straight from StreamingAssets, not through
		// GetLocalAssetBundlePath, so it reflects what shipped with the build.
		string streamingVersionPath = dataPathURL + versionFileName;
		WWW apkVersionAsset = new WWW (streamingVersionPath);
		string streamingApkVersion = string.Empty;
		string streamingAssetVersion = string.Empty;
		yield return apkVersionAsset;
		if (apkVersionAsset.error != null) {
			Debug.LogError ("获取APK版本文件失败");
			apkVersionAsset.Dispose ();
		} else {
			TextAsset streamTxt = apkVersionAsset.assetBundle.mainAsset as TextAsset;
			string[] streamVer = getVersionString (streamTxt.text);
			if (streamVer.Length == 2) {
				streamingApkVersion = streamVer [0];
				streamingAssetVersion = streamVer [1];
			}
			streamTxt = null;
			apkVersionAsset.assetBundle.Unload (true);
			apkVersionAsset.Dispose ();
			// A newer packaged asset version wipes every file and folder in persistentDataPath so
			// older downloads cannot shadow newer packaged bundles. With no stored version the
			// local version is empty, so CompareVersion("1.0.5", "") is positive and the folder is
			// cleared as well.
			if (CompareVersion (streamingAssetVersion, localAssetVersion) > 0) {
				if (storeDir.Exists) {
					foreach (DirectoryInfo dir in storeDir.GetDirectories()) {
						dir.Delete (true);
					}
					foreach (FileInfo file in storeDir.GetFiles()) {
						file.Delete ();
					}
				}
				localAssetVersion = streamingAssetVersion;
			}
		}
		view.button.GetComponent<Button>().onClick += OnButtonClick;
		// Stays in state 1 while there is no network, showing a message and resuming each frame;
		// any reachable network moves on.
		while(NetWorkState == 1)
		{
			if(Application.internetReachability == NetworkReachability.NotReachable)
			{
				view.SetInfo(LanguageManager.GetWord("UpdateView.NetFail"));
				yield return 5;
			}
			else
			{
				NetWorkState = 2;
			}
		}
		// On a carrier data connection the state stays 2, so the download later waits for the
		// player's confirmation; other connections go straight to 3.
		if(Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
		{
			NetWorkState = 2;
			view.SetInfo(LanguageManager.GetWord("UpdateView.NetTip"));
		}
		else 
		{
			NetWorkState = 3;
		}
		
		
		//更新时与服务器比较版本
		string serverVersionPath = serverURL + GetVersionName(versionFileName,null);
		WWW serverversionAsset = new WWW (serverVersionPath);
		string serverApkVersion = string.Empty;
		string serverAssetVersion = string.Empty;
		view.setLasetVersion(LanguageManager.GetWord("UpdateView.Updateing"), false);
		yield return serverversionAsset;
		// If the server version file cannot be fetched, the game still goes on: the update is
		// marked finished and the callback runs with whatever is stored locally.
		if (serverversionAsset.error != null) {		
			Debug.LogError ("服务器访问失败");
			serverversionAsset.Dispose ();	
			view.setLasetVersion(string.Empty, false);
			view.SetInfo(LanguageManager.GetWord("UpdateView.ServerFail"));
			updateFinish = true;
			if(call != null)
			{
				call();	
			}
			yield break;
		} else {
			TextAsset serverTxt = serverversionAsset.assetBundle.mainAsset as TextAsset;
			string[] serverVers = getVersionString (serverTxt.text);
			if (serverVers.Length == 2) {
				serverApkVersion = serverVers [0];
				serverAssetVersion = serverVers [1];
			}
			view.setLasetVersion(serverAssetVersion, true);
			
			
			bool apkVersionOk = true;
			// On Android, a server APK version above the packaged one stops the update. State 0
			// makes the shown button open OpenURL, and the callback is not called.
			if (CompareVersion (serverApkVersion, streamingApkVersion) > 0 && Application.platform == RuntimePlatform.Android) {
				view.SetNewApkVersion();
				NetWorkState = 0;
				view.button.SetActive(true);
				serverversionAsset.assetBundle.Unload (true);
				serverversionAsset.Dispose ();
				yield break;
			}
			// ServerAssetVersionForTest, when set, replaces the server's asset version.
			if(!string.IsNullOrEmpty(ServerAssetVersionForTest))
			{
				serverAssetVersion = ServerAssetVersionForTest;	
			}
			int versionCompare = CompareVersion (serverAssetVersion, localAssetVersion);
			if (apkVersionOk)
			{
				// Files are diffed only for a newer server asset version; a Windows player also
				// diffs when the versions are equal.
				if (versionCompare > 0||(Application.platform == RuntimePlatform.WindowsPlayer&&versionCompare == 0)) {
					// For example, server version 1.2.3 gives the folder name v_1_2_3.
					string versionFile = "v_" + serverAssetVersion.Replace (".", "_");
					
					//比较本地文件列表和服务器文件列表，确定需要下载的文件
					string localAssetList = GetLocalAssetBundlePath(assetListFileName);
					WWW localAsset = new WWW(localAssetList);
					yield return localAsset;
					// If the local list cannot be read, the dictionary stays empty and every file
					// in the server list is downloaded. Dictionary.Add throws on a repeated file
					// name in the local list.
					if(localAsset.error != null)
					{
						Debug.LogError ("本地文件列表访问失败");
						localAsset.Dispose();
					}
					else 
					{
						TextAsset localAssetTxt = localAsset.assetBundle.mainAsset as TextAsset;
						List<AssetFileDes> localFiles = GetAllFileDes (localAssetTxt);
						foreach (AssetFileDes file in localFiles) {
							currentAssetFiles.Add(file.fileName, file);
						}
						localAsset.assetBundle.Unload (true);
						localAsset.Dispose ();
					}
					string serverAssetList = serverURL + GetVersionName(assetListFileName, versionFile);
					WWW serverAsset = new WWW (serverAssetList);
					yield return serverAsset;
					if (serverAsset.error != null) {
						Debug.LogError ("服务端文件列表访问失败");
						view.SetInfo(LanguageManager.GetWord("UpdateView.ListFail"));
						serverAsset.Dispose ();
						serverversionAsset.assetBundle.Unload (true);
						serverversionAsset.Dispose ();
						yield break;
					}
					TextAsset serverAssetTxt = serverAsset.assetBundle.mainAsset as TextAsset;
					List<AssetFileDes> serverFiles = GetAllFileDes (serverAssetTxt);
					// A server file is queued when it is absent locally or its md5 differs; on a
					// Windows player, names containing BinData are queued every time. totalSize
					// sums the listed lengths.
					foreach (AssetFileDes file in serverFiles) {
						if (currentAssetFiles.ContainsKey (file.fileName)) {
							AssetFileDes local = currentAssetFiles [file.fileName];
							if (!file.md5.Equals (local.md5) || (Application.platform == RuntimePlatform.WindowsPlayer&&file.fileName.Contains("BinData"))) {
								downLoadList.Add (file);
								totalSize += file.length;
							}
						} else {
							downLoadList.Add (file);
							totalSize += file.length;
						}
					}
					
					if (downLoadList.Count > 0)
					{
						view.setSize(totalSize);
						// In state 2 the size is shown with a Wi-Fi tip and a confirm button,
						// except in the tw language mode, which goes on at once. The loop below
						// then waits each frame until OnButtonClick sets state 3.
						if(NetWorkState == 2)
						{
							if(AppStart.LanguageMode!="tw")
							{
								view.sizeLabel.text = view.sizeLabel.text + " " + LanguageManager.GetWord("UpdateView.WiFiTip");
								view.button.SetActive(true);
							}
							else 
							{
								NetWorkState = 3;
							}
						}
						while(NetWorkState == 2)
						{
							yield return 5;
						}
					}
					// Files download one at a time, and each is checked against the md5 from the
					// server list with case ignored, since GetMd5 yields uppercase hex.
					foreach (AssetFileDes file in downLoadList) {
						WWW download = new WWW(serverURL + GetVersionName(file.fileName, versionFile));
						view.SetDownLoading(download,file.length);
						yield return download;
						// Any failed or mismatched download stops the update before the list and
						// version files are written, so the next launch still sees the old version
						// and repeats the check.
						if (download.error != null || !string.Equals (file.md5, GetMd5 (download.bytes), StringComparison.OrdinalIgnoreCase)) {
							Debug.LogError("文件访问失败:"+serverURL + GetVersionName(file.fileName, versionFile));
							view.SetDownLoading(null, 0);
							view.sizeLabel.text = LanguageManager.GetWord("UpdateView.DownFail");
							download.Dispose ();	
							serverAsset.assetBundle.Unload (true);
							serverAsset.Dispose ();
							serverversionAsset.assetBundle.Unload (true);
							serverversionAsset.Dispose ();
							yield break;
						}
						//创建文件
						if (!CreateFile(Application.persistentDataPath, file.fileName, download.bytes)) {
							Debug.LogError("存储下载的资源文件失败，请检查客户端空间:"+ file.fileName);
							view.sizeLabel.text = LanguageManager.GetWord("UpdateView.StoreFail");
							view.SetDownLoading(null, 0);
							download.assetBundle.Unload(true);
							download.Dispose();
							yield break;
						}
						Debug.Log("已下载"+GetVersionName(file.fileName, versionFile) + " length:"+file.length);
						view.SetDownLoading(null, 0);
						download.assetBundle.Unload(true);
						download.Dispose();
					}
					// The server list is stored after all files and the version file last, so the
					// stored version only advances once every changed file and the list are
					// written.
					if(!CreateFile(Application.persistentDataPath,assetListFileName, serverAsset.bytes))
					{
						Debug.LogError("存储下载的资源文件列表失败，请检查客户端空间:"+assetListFileName);
						view.sizeLabel.text = LanguageManager.GetWord("UpdateView.StoreFail");
						serverAsset.assetBundle.Unload(true);
						serverAsset.Dispose();
						yield break;
					}
					serverAsset.assetBundle.Unload(true);
					serverAsset.Dispose();
					
					if(!CreateFile(Application.persistentDataPath,versionFileName, serverversionAsset.bytes))
					{
						Debug.LogError("存储下载的版本文件失败，请检查客户端空间:"+versionFileName);
						view.sizeLabel.text = LanguageManager.GetWord("UpdateView.StoreFail");
						serverversionAsset.assetBundle.Unload(true);
						serverversionAsset.Dispose();
						yield break;
					}
					Debug.Log("共更新文件数:" + downLoadList.Count);
				}
			}
			serverversionAsset.assetBundle.Unload(true);
			serverversionAsset.Dispose();
		}
		// The shared lists are emptied before completion is signalled.
		currentAssetFiles.Clear();
		downLoadList.Clear();
		updateFinish = true;
		if(call != null)
		{
			call();	
		}
	}
	
	/// <summary>
	/// 获取服务器上文件的相对路径
	/// </summary>
	public static string GetVersionName (string fileName, string version)
	{
		// GetVersionName("Version.assetbundle", null) gives
		// StreamingAssets/Version/Version.assetbundle, and with version v_1_2_3 a file name f
		// becomes StreamingAssets/v_1_2_3/StreamingAssets/f. On Android, a file named MxqyTest.xml
		// two folders above persistentDataPath switches the null case to the Test folder.
		if (version == null) {
			if(Application.platform == RuntimePlatform.Android && File.Exists( Application.persistentDataPath + "/../../MxqyTest.xml"))
			{
				return root + "/Test/" + fileName;	
			}
			return root + "/Version/" + fileName;
		}	
		return root + "/" + version + "/StreamingAssets/" + fileName;
	}
	
	/// <summary>
	/// Returns a WWW URL for a bundle: the downloaded copy in persistentDataPath when it exists,
	/// else the packaged one in StreamingAssets.
	/// </summary>
	public static string GetLocalAssetBundlePath(string assetsName)
	{
		string path = "";
		if (File.Exists(Application.persistentDataPath+"/"+assetsName))
		{
			path = persistentDataPath+assetsName;
		}
		else
		{
			path = dataPathURL+assetsName;
		}
		Debug.Log("assetsName path is: " + path);
		return path;
	}

	/// <summary>
	/// Splits on CR and LF and drops empty lines, so CRLF and LF text give the same lines.
	/// </summary>
	private static string[] GetLineString (string str)
	{
		char[] seplines = new char[] { '\r', '\n' };
		string[] lines = str.Split (seplines, StringSplitOptions.RemoveEmptyEntries);
		return lines;
	}
	
	/// <summary>
	/// 按段比较版本号，数字段按数值比较（1.0.10 高于 1.0.9）
	/// </summary>
	private static int CompareVersion (string a, string b)
	{
		// A null side falls back to string.Compare, where null sorts before any string.
		if (a == null || b == null) {
			return string.Compare (a, b);
		}
		string[] aParts = a.Split ('.');
		string[] bParts = b.Split ('.');
		// Segments that both parse as integers compare as numbers and others as strings. When all
		// shared segments match, the longer version wins, so 1.0.1 is above 1.0, while 1.0.10
		// beats 1.0.9 at the third segment because 10 > 9.
		for (int i = 0; i < aParts.Length && i < bParts.Length; i++) {
			int aNum, bNum;
			int result = int.TryParse (aParts [i], out aNum) && int.TryParse (bParts [i], out bNum) ? aNum.CompareTo (bNum) : aParts [i].CompareTo (bParts [i]);
			if (result != 0) {
				return result;
			}
		}
		return aParts.Length.CompareTo (bParts.Length);
	}
	
	/// <summary>
	/// 计算下载内容的md5，用于与文件列表中的md5比较
	/// </summary>
	private static string GetMd5 (byte[] bytes)
	{
		using (MD5 md5 = MD5.Create ()) {
			// Yields the 32-character uppercase hex digest without dashes.
			return BitConverter.ToString (md5.ComputeHash (bytes)).Replace ("-", "");
		}
	}
	
	/// <summary>
	/// Expects exactly two non-empty lines of the form name:value, the APK version and then the
	/// asset version, and takes the segment after the first colon of each. Any other line count
	/// leaves both slots null, though the array always has two entries; a line without a colon
	/// throws.
	/// </summary>
	private static string[] getVersionString (string str)
	{
		char[] seplines = new char[] { '\r', '\n' };
		string[] lines = str.Split (seplines, StringSplitOptions.RemoveEmptyEntries);
		string[] vString = new string[2];
		if (lines.Length == 2) {
			vString [0] = lines [0].Split (new char[] { ':' }) [1];
			vString [1] = lines [1].Split (new char[] { ':' }) [1];
		}
		return vString;
	}
	
	/// <summary>
	/// 解析文件列表
	/// </summary>
	/// <param name="txt">A <see cref="UnityEngine.TextAsset"/></param>
	/// <returns>A <see cref="List{AssetFileDes}"/></returns>
	private static List<AssetFileDes> GetAllFileDes (TextAsset txt)
	{
		string[] lines = GetLineString (txt.text);		
		List<AssetFileDes> files = new List<AssetFileDes> ();
		// Each entry takes three lines, passed in order as the constructor's three arguments;
		// int.Parse throws on a non-numeric third line.
		if (lines.Length % 3 != 0) {
			Debug.LogWarning ("文件列表解析格式错误");
		}
		// The bound lines.Length - 2 drops an incomplete trailing group: with 7 lines only i = 0
		// and i = 3 are read.
		for (int i = 0; i < lines.Length - 2; i += 3) {
			AssetFileDes file=new AssetFileDes(lines[i],lines[i+1],int.Parse(lines[i+2]));
			files.Add(file);
		}
		return files;
	}
	
	/// <summary>
	/// 创建文件
	/// </summary>
	/// <param name="path">A <see cref="System.String"/></param>
	/// <param name="fileName">A <see cref="System.String"/></param>
	private static bool CreateFile (string path,string fileName, byte[] bytes)
	{	bool ok = false;
		Stream sw = null;
		string filePath = path + "/" + fileName;
		// Rejects names that resolve outside path, such as ../x, before anything is written.
		if (!IsInsideFolder (path, filePath)) {
			Debug.LogError ("文件路径不在存储目录内:" + fileName);
			return false;
		}
		// The folder part is everything before the last '/', so nested names like UI/Font/x get
		// their folders created.
		string dir = filePath.Substring (0, filePath.LastIndexOf ("/", StringComparison.Ordinal));
		try {
			//判断文件夹是否存在
			DirectoryInfo dire = new DirectoryInfo (dir);
			if (!dire.Exists) {
				Debug.Log ("创建文件夹:" + dir);
				dire.Create ();
			}
			Debug.Log ("创建文件:" + filePath);
			FileInfo file = new FileInfo (filePath);
			// FileMode.Create replaces any existing file. Only IOException is caught and turned
			// into false; other exceptions propagate.
			sw = new FileStream (file.FullName, FileMode.Create, FileAccess.Write);
			sw.Write (bytes, 0, bytes.Length);
			sw.Flush ();
			ok = true;
		} catch (IOException e) {
			Debug.LogError ("写文件失败:" + e.Message);
		} finally {
			if (sw != null) {
				sw.Close ();
				sw.Dispose ();
			}
		}
		return ok;
	}
	
	/// <summary>
	/// Resolves both to full paths and appends a separator to the base, so a sibling folder whose
	/// name merely starts with the base name does not pass.
	/// </summary>
	private static bool IsInsideFolder (string baseDir, string filePath)
	{
		string baseFull = Path.GetFullPath (string.IsNullOrEmpty (baseDir) ? "." : baseDir)
			.TrimEnd (Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
		string fileFull = Path.GetFullPath (filePath);
		return fileFull.StartsWith (baseFull, StringComparison.Ordinal);
	}
	
	/// <summary>
	/// Creates an empty child at local z = layer with identity rotation and unit scale, taking the
	/// parent's layer; with a null parent the object is left unparented.
	/// </summary>
	public static GameObject AddChild (GameObject parent, float layer = 0f)
	{
		GameObject go = new GameObject ();
		if (parent != null) {
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = new Vector3 (0F, 0F, layer);
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}
	
	/// <summary>
	/// State 0 (new APK required) opens the download page. State 2 (waiting for confirmation)
	/// releases the download wait in CheckAssetsUpdate by setting state 3 and hides the button.
	/// </summary>
	public static void OnButtonClick(GameObject obj)
	{
		if(NetWorkState == 0)
		{
			Application.OpenURL(OpenURL);
		}
		if(NetWorkState == 2)
		{
			NetWorkState = 3;
			obj.SetActive(false);
		}
	}
	
	/// <summary>
	/// Places an instance of prefab like the other overload; nothing is parented when the instance
	/// is not a GameObject or parent is null.
	/// </summary>
	public static GameObject AddChild (GameObject parent, GameObject prefab, float layer = 0f)
	{
		GameObject go = UnityEngine.Object.Instantiate (prefab) as GameObject;
		if (go != null && parent != null) {
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = new Vector3 (0F, 0F, layer);
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}
}
