/*
 * Shows a logo, then after delayTime seconds starts loading the Inlet scene asynchronously. Update
 * watches for the load to finish, and _isSceneCreate ensures CreateScene starts once.
 * SetupLogoSize shrinks the logo only on screens taller than the 1334/750 (about 1.7787) reference
 * ratio, by that ratio difference. For example, 1080x2340 has ratio 2.1667, a difference of 0.388,
 * so the scale is 0.612.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TempChannelLogo : MonoBehaviour
{
    private const float SCREEN_WIDTH = 750;
    private const float SCREEN_HEIGHT = 1334;

    private Transform thisT;
    private AsyncOperation _asyn;
    private bool _isSceneCreate;

    public float delayTime = 1;
    private void Awake()
    {
        thisT = transform;
    }
    // Start is called before the first frame update
    void Start()
    {
        SetupLogoSize();
        StartCoroutine(DelayChangeScene());
    }

    private IEnumerator DelayChangeScene()
    {
        yield return new WaitForSeconds(delayTime);

        _asyn = SceneManager.LoadSceneAsync("Inlet");
    }

    // Update is called once per frame
    void Update()
    {
        if (_asyn != null && _asyn.isDone && _isSceneCreate == false)
        {
            _isSceneCreate = true;
            StartCoroutine(CreateScene());
        }
    }

    IEnumerator CreateScene()
    {
        yield return 0;
    }

    private void SetupLogoSize()
    {

        float width = Screen.width;
        float height = Screen.height;
        float screenSize = SCREEN_HEIGHT / SCREEN_WIDTH;
        float curSreenSize = height / width;
        if (screenSize < curSreenSize)
        {
            thisT.localScale = Vector3.one * (1 - Mathf.Abs(screenSize - curSreenSize));

        }
    }
}
