/*
 * Drives the loading screen shown while resources are checked and downloaded, as a lazily created
 * singleton. openView must run first: it clones the prefab, finds its widgets by fixed child
 * paths, hides the progress widgets and hooks both chest buttons to one animator. setSize then
 * reveals the progress widgets and stores the total; SetDownLoading is called as each file starts,
 * and UpdateDownLoadSize, polled while downloading, turns finished bytes plus the current
 * request's progress into a percentage. closeView destroys the clone and clears the singleton, so
 * the next Instance access yields a new object that needs openView again.
 */
using UnityEngine;
using com.game.manager;

public class UpdateView
{
    /// <summary>
    /// Cleared by closeView, so Instance then creates a fresh, unopened view.
    /// </summary>
    private static UpdateView instance;
	
    public UILabel labelLoading;
	private UILabel size;
	private UILabel percentLabel;
	public UILabel sizeLabel;
	public GameObject obj;
	UISlider slider;
	//总的需要更新的资源大小
	float totalSize;
	
	private UILabel _versionInfo;

	private GameObject _bottomGameObject;

	public GameObject button
	{
		get;
		private set;
	}
	
	private Button _leftChestButton;

	private Button _rightChestButton;

	private GameObject _loadAnimationModel;
	/// <summary>
	/// Last chest state sent on a press: starts at 0, so the first press sends 3, the next 4, then
	/// 3 again.
	/// </summary>
	private int _currentStatu;
    public static UpdateView Instance
    {
        get 
        {
            if (instance == null)
            {
                instance = new UpdateView();
            }
            return instance;
        }
    }
	public string url
	{
		get
		{
            return "UI/Loading/LoadingView.assetbundle";
		}
	}
    /// <summary>
    /// The clone stays inactive while configured and is activated only at the end; every Find path
    /// must exist in the prefab or the lookup throws.
    /// </summary>
    public void openView(GameObject view)
    {
        obj = GameObject.Instantiate(view) as GameObject;
		obj.SetActive(false);
		
        slider = obj.transform.Find("center/offset/Bottom/loading/silder").gameObject.GetComponent<UISlider>();
		slider.value = 0;
		slider.gameObject.SetActive(false);
		
		obj.transform.Find("center/offset/Bottom/LoadingInfo/loadInfo").gameObject.SetActive(false);
		
		labelLoading = obj.transform.Find("center/offset/Bottom/LoadingInfo/loadinglabel").gameObject.GetComponent<UILabel>();
		labelLoading.gameObject.SetActive(false);
		
		percentLabel = obj.transform.Find("center/offset/Bottom/LoadingInfo/percent").gameObject.GetComponent<UILabel>();
		percentLabel.gameObject.SetActive(false);
		
		sizeLabel = obj.transform.Find("center/offset/Bottom/LoadingInfo/size").gameObject.GetComponent<UILabel>();
		sizeLabel.gameObject.SetActive(false);
        
		_versionInfo = obj.transform.Find("center/offset/Bottom/VersionInfo").gameObject.GetComponent<UILabel>();
		_versionInfo.gameObject.SetActive(false);
		
		size = obj.transform.Find("center/offset/Bottom/LoadingInfo/asset_size").gameObject.GetComponent<UILabel>();
		size.gameObject.SetActive(true);
        size.text = LanguageManager.GetWord("UpdateView.CheckUpdateInfo");

		_bottomGameObject = this.obj.transform.Find("center/offset/Bottom").gameObject;
		// Recursively moves the whole Bottom subtree onto the TopUI layer.
		SetLayer(_bottomGameObject, LayerMask.NameToLayer("TopUI"));
		button = this.obj.transform.FindChild("center/offset/Bottom/button").gameObject;
        button.transform.FindChild("label").GetComponent<UILabel>().text = LanguageManager.GetWord("UpdateView.Download");
		
        
        _leftChestButton = obj.transform.FindChild("center/offset/Buttons/LeftChestBtn").GetComponent<Button>();
        _rightChestButton = obj.transform.FindChild("center/offset/Buttons/RightChestBtn").GetComponent<Button>();
        // onPress fires on both press and release, passing which in the bool.
        _leftChestButton.onPress = OnLeftChestButtonClick;
        _rightChestButton.onPress = OnRightChestButtonClick;

        _loadAnimationModel = this.obj.transform.Find("center/offset/Model").gameObject;
        _loadAnimationModel.SetActive(false);
        SetLayer(_loadAnimationModel, LayerMask.NameToLayer("TopUI"));
		obj.SetActive(true);
	}

	public void ShowModel()
	{
        _loadAnimationModel.SetActive(true);
	}

    //打开左侧宝箱动画
    private void OnLeftChestButtonClick(GameObject go, bool pressed)
    {
        if (_loadAnimationModel == null)
        {
            return;
        }

        // Press toggles 3 and 4 via _currentStatu; release always sends 0 but leaves
        // _currentStatu, so the following press still continues the toggle.
        if (pressed)
        {
            if (_currentStatu == 3)
            {
                _currentStatu = 4;
                _loadAnimationModel.GetComponentInChildren<Animator>().SetInteger("State", 4);
            }
            else
            {
                _currentStatu = 3;
                _loadAnimationModel.GetComponentInChildren<Animator>().SetInteger("State", 3);
            }
        }
        else
        {
            _loadAnimationModel.GetComponentInChildren<Animator>().SetInteger("State", 0);
        }
    }

    /// <summary>
    /// Sends 0 to the animator without touching _currentStatu, so the toggle sequence is kept.
    /// </summary>
    private void ResetModelStatu()
    {
        if (_loadAnimationModel != null)
        {
            _loadAnimationModel.GetComponentInChildren<Animator>().SetInteger("State", 0);
        }
    }

    //打开右侧宝箱动画
    private void OnRightChestButtonClick(GameObject go, bool pressed)
    {
        // Same logic as the left button and shares _currentStatu, so pressing the two buttons
        // alternately continues one 3/4 sequence.
        if (_loadAnimationModel == null)
        {
            return;
        }
        if (pressed)
        {
            if (_currentStatu == 3)
            {
                _currentStatu = 4;
                _loadAnimationModel.GetComponentInChildren<Animator>().SetInteger("State", 4);
            }
            else
            {
                _currentStatu = 3;
                _loadAnimationModel.GetComponentInChildren<Animator>().SetInteger("State", 3);
            }
        }
        else
        {
            _loadAnimationModel.GetComponentInChildren<Animator>().SetInteger("State", 0);
        }
    }

    public void SetInfo(string info)
    {
        size.text = info;
    }
    
    public void closeView()
    {
		if(obj != null)
		{
			obj.SetActive(false);
	        GameObject.Destroy(obj);
		}
  
		obj = null;
		
		labelLoading = null;
		slider = null;
		size = null;
		_versionInfo = null;
		instance = null;
		
	}
	public void setCurrentVersion(string version)
    {
		_versionInfo.text = "Version：" + version;
    }
	public void setLasetVersion(string version, bool active)
    {
		_versionInfo.text = "Version：" + version;
			_versionInfo.gameObject.SetActive(active);
	}
	/// <summary>
	/// bytes is the total update size; sizeLabel shows dowlodSize, which is 0 on a fresh view, so
	/// the display starts at "0B".
	/// </summary>
	public void setSize(int bytes)
    {
        size.text = LanguageManager.GetWord("UpdateView.DataSize") + getBytesDes(bytes);
		
		slider.value = 0;
		size.gameObject.SetActive(true);
		
		slider.gameObject.SetActive(true);
		totalSize = bytes;
		
		
		labelLoading.gameObject.SetActive(true);
        labelLoading.text = LanguageManager.GetWord("UpdateView.DownloadSize");
		
		sizeLabel.gameObject.SetActive(true);
		sizeLabel.text = getBytesDes(dowlodSize);
		
		percentLabel.gameObject.SetActive(true);
		percentLabel.text = "0.00%";
		
	}
	

	/// <summary>
	/// dowlodSize sums files already finished, curBytes is the size of the file in progress, curWWW
	/// its request.
	/// </summary>
	int dowlodSize;
	int curBytes;
	WWW curWWW;
	/// <summary>
	/// Example: dowlodSize 2,000,000, curBytes 1,000,000, progress 0.5 gives 2,500,000; over a
	/// total of 10,000,000 that is 0.25, so the slider shows 0.25 and the label "25%".
	/// </summary>
	public void UpdateDownLoadSize()
	{
		if(obj != null && curWWW != null)
		{
			int allSize = dowlodSize;
			allSize += (int)(curWWW.progress * curBytes);
			
			float per = allSize / totalSize;//进度比
			
			// Truncates to two decimals rather than rounding: 0.123456 becomes 1234, then 12.34.
			per = ((int)(per * 10000))/ 100f;
			
			slider.value = per/100;
			

			sizeLabel.text = getBytesDes(allSize);
			
			percentLabel.text = per + "%";

			// The Android back key is checked only here, so it quits only while a download is
			// being shown.
			if( Application.platform == RuntimePlatform.Android )
			{
				if( Input.GetKeyDown(KeyCode.Escape))
				{
					Application.Quit();
				}
			}
		}
	}
    public void SetNewApkVersion()
    {
        size.text = LanguageManager.GetWord("UpdateView.NewApkVersion");
    }
	
    
	//设置当前下载好的文件大小
	public void SetDownLoading(WWW www, int bytes)
	{
		// Banks the previous file's size before switching: the first call adds 0, and the last
		// file counts only through its request's progress.
		dowlodSize += curBytes;
		curWWW = www;
		curBytes = bytes;
		UpdateDownLoadSize();
	}
	
	/// <summary>
	/// Under 1024 gives bytes, under 1,048,576 gives whole KB (5000 becomes "4KB"), otherwise MB
	/// truncated to two decimals (1,572,864 becomes "1.5MB").
	/// </summary>
	private string getBytesDes(int bytes)
	{
        if (bytes < 1024)
        {
			return bytes + "B";	
		}
		else if(bytes / 1024 < 1024)
		{
			return (bytes / 1024) + "KB";
		}
		else
		{
			float result = ((float)bytes / (1024 * 1024));
			
			return ((int)(result * 100)) / 100f + "MB";
		}
	}

    /// <summary>
    /// Depth-first: sets this object's layer, then every descendant's.
    /// </summary>
    public static void SetLayer(GameObject go, int layer)
    {
        go.layer = layer;
        Transform t = go.transform;
        for (int i = 0, imax = t.childCount; i < imax; ++i)
        {
            Transform child = t.GetChild(i);
            SetLayer(child.gameObject, layer);
        }
    }
}
