/*
 * A debug command console that also holds a small level editor. ReStart shows the current history
 * entry, hooks the focus and change handlers and starts a coroutine. That coroutine polls Space to
 * focus the input and the arrow keys to step through history. When the text gains a newline,
 * InPutChange caches its first line, parses it as name=number to jump to a level or change gold,
 * and closes the window unless the text contains "editor". The editor panel loads a level by
 * number and puts each word on the grid cell derived from its coordinates. Clicks toggle a cell
 * between blank and its word, and saving rebuilds the answer list from the blank cells.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FairyGUI;
using UnityEngine;
using ZhuJieMian;

public class FUIWindow_GMUIVO : FUIWindowBase
{
    /// <summary>
    /// Static, so every instance shares it; the polling loop in Update runs only while it is true,
    /// and OnClose clears it.
    /// </summary>
    public static bool _onUpdate = false;
    private Coroutine _update;

    /// <summary>
    /// Level number the editor saves under; it can differ from _editorLevel, so a loaded level can
    /// be saved as a copy under another number.
    /// </summary>
    int _saveLevel = 1;
    /// <summary>
    /// Level number the editor loads from; written directly by the int.TryParse calls.
    /// </summary>
    int _editorLevel = 1;
    /// <summary>
    /// Static command history shared across window instances; CacheString keeps it free of
    /// duplicates and empty entries.
    /// </summary>
    private static List<string> _laststr= new List<string>();
    /// <summary>
    /// Position in _laststr shown by ReStart and moved by the arrow keys; it wraps at both ends.
    /// </summary>
    private static int _index = 0;
    private LevelData _levelData;
    /// <summary>
    /// Grid cells in the same order as the level's words, rebuilt on each UpdateRiddleList.
    /// </summary>
    private List<AllGlobal.UI_word_item> _wordItems= new List<AllGlobal.UI_word_item>();
    /// <summary>
    /// Loads the package, creates the view, attaches it to the root and wraps it in a window
    /// object.
    /// </summary>
    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/ZhuJieMian");
        UI_GMUI ui = UI_GMUI.CreateInstance();
        GRoot.inst.AddChild(ui);
        FUIWindow_GMUIVO window = new FUIWindow_GMUIVO();
        window.SetWindow(ui);
        return window;
    }

    private void CInitOnAwake()
    {
        _fui.m_EditorUI.m_Btn_home.onClick.Add(() => { _fui.m_EditorUI.visible = false; });
        _fui.m_EditorUI.m_btn_save.onClick.Add(SaveJson);
        _fui.m_EditorUI.m_btn_editor.onClick.Add(SelectLevelJson);
    }

    private void SelectLevelJson()
    {
        // On failure TryParse leaves _editorLevel at 0 and no reload happens.
        if (int.TryParse(_fui.m_EditorUI.m_editor_level.text,out _editorLevel))
        {
            _fui.m_EditorUI.m_save_level.text = _saveLevel.ToString();
            CReStart();
        }
        else
        {
            Debug.LogError("关卡选择失败");
        }
    }

    void CReStart()
    {
        // A null result means the level has no data; the grid then keeps whatever it showed
        // before.
        _levelData = SingleBase<LevelDataManager>.Instance().LoadLevelData(_editorLevel,true);
        if (_levelData == null)
        {
            Debug.LogError("关卡数据不存在");
            return;
        }
        UpdateRiddleList();
    }

    private void UpdateRiddleList()
    {
        if (_levelData == null)
        {
            return;
        }
        _wordItems.Clear();
        // Hides every grid cell before the level's words are laid out.
        _fui.m_EditorUI.m_topicMap.AllChildSetVisible(false);
        for (var i = 0; i < _levelData.word.Count; i++)
        {
            int index = IndexByWorldPos(i);
            var item = _fui.m_EditorUI.m_topicMap.GetChildAt(index) as AllGlobal.UI_word_item;
            item.SetItem(_levelData.word[i],_levelData.posx[i],_levelData.posy[i]);
            _wordItems.Add(item);
            // _selectIndex ends up equal to the word's index i, because _wordItems was cleared
            // above.
            item._selectIndex = _wordItems.Count-1;
            // Words whose index is listed in answer are the blanks, so their cell starts empty.
            if (!_levelData.answer.Contains(i))
            {
                item.m_item.m_word.text = _levelData.word[i];
                item.m_item.t_noraml.Play();
            }
            else
            {
                item.m_item.m_word.text = "";
                item.m_item.t_noraml.Play();
            }
            // Set replaces any earlier handler, so reloading a level does not stack click handlers
            // on reused cells.
            item.onClick.Set(() => {
                OnClickItem(item);
            });
        }
    }

    private void OnClickItem(AllGlobal.UI_word_item item)
    {
        if (item == null)
        {
            return;
        }

        // Toggles the cell: a visible word becomes blank, and a blank cell gets item._text back.
        if (item.m_item.m_word.text !="")
        {
            item.m_item.m_word.text = "";
            return;
        }

        item.m_item.m_word.text = item._text;
    }
    
    private int IndexByWorldPos(int pos)
    {
        // Maps grid coordinates to a row-major child index with y flipped, so posy 0 is the bottom
        // row. For example, if panelSize were 9, posx 2 and posy 0 give 2 + 8*9 = 74.
        return _levelData.posx[pos] + (LevelDataManager.panelSize - 1 - _levelData.posy[pos]) * LevelDataManager.panelSize;
    }

    private void SaveJson()
    {
        if (int.TryParse(_fui.m_EditorUI.m_save_level.text,out _saveLevel))
        {
            if (_levelData !=null)
            {
                _levelData.id = _saveLevel.ToString();
                // The answer list is rebuilt from scratch: every cell whose text is empty right
                // now becomes an answer index.
                _levelData.answer.Clear();
                for (int i = 0; i < _levelData.word.Count; i++)
                {
                    int index = IndexByWorldPos(i);
                    var item = _fui.m_EditorUI.m_topicMap.GetChildAt(index) as AllGlobal.UI_word_item;
                    if (item.m_item.m_word.text =="")
                    {
                        _levelData.answer.Add(i);
                    }
                }
                SingleBase<LevelDataManager>.Instance().SaveJson(_levelData);
            }
        }
    }

    

    /// <summary>
    /// Wires the close and editor buttons, then the editor panel's own buttons.
    /// </summary>
    public override void InitOnAwake()
    {
        _fui.m_btn_close.onClick.Add(OnClose);
        _fui.m_btn_editor.onClick.Add(EditorUI);
        CInitOnAwake();
    }
    
    /// <summary>
    /// Shows the last used command and starts key polling.
    /// </summary>
    public override void ReStart()
    {
        _onUpdate = true;
        _fui.m_input.text = "空格输入！";
        // With history present, the entry at _index replaces the placeholder text.
        if (_laststr.Count >0)
        {
            _fui.m_input.text = _laststr[_index];
        }
        // Focusing the field clears it (InPut), so the prefilled command is replaced as soon as
        // typing starts.
        _fui.m_input.onFocusIn.Add(InPut);
        _fui.m_input.onChanged.Add(InPutChange);
        // The handle is kept so OnClose can stop this exact coroutine.
        _update = SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(Update());
    }

    private void EditorUI()
    {
        _fui.m_EditorUI.visible = true;
        // The console text doubles as the level number; non-numeric text falls back to level 1 for
        // both load and save.
        if (int.TryParse(_fui.m_input.text, out _editorLevel))
        {
            _saveLevel = _editorLevel;
        }
        else
        {
            _saveLevel = 1;
            _editorLevel = 1;
        }
        _fui.m_EditorUI.m_save_level.text = _saveLevel.ToString();
        _fui.m_EditorUI.m_editor_level.text = _editorLevel.ToString();
        CReStart();
    }

    /// <summary>
    /// Waits about one frame per pass. Up moves to the previous entry and wraps to the newest; for
    /// example, with 3 entries, 0 becomes 2. Down moves forward and wraps to 0. Focus is requested
    /// again after each change.
    /// </summary>
    IEnumerator Update()
    {
        while (_onUpdate)
        {
            yield return new WaitForSeconds(Time.deltaTime);
            if (Input.GetKeyDown(KeyCode.Space))
            {
                _fui.m_input.RequestFocus();
            }

            if (Input.GetKeyDown(KeyCode.UpArrow))
            {

                _index -= 1;
                if (_index <0)
                {
                    _index = _laststr.Count-1;
                }
                
                // With empty history _index becomes -1 above, so this guard skips the lookup.
                if (_laststr.Count > 0)
                {
                    _fui.m_input.inputTextField.text = _laststr[_index];
                }

                _fui.m_input.RequestFocus();
            }
            if (Input.GetKeyDown(KeyCode.DownArrow))
            {
                _index += 1;
                if (_index >= _laststr.Count)
                {
                    _index = 0;
                }
                if (_laststr.Count > 0)
                {
                    _fui.m_input.inputTextField.text = _laststr[_index];
                }

                _fui.m_input.RequestFocus();
            }
        }
    }

    void OnClose()
    {
        _onUpdate = false;
        SingleMonoBase<CoroutineManger>.GetInstance().StopCoroutine(_update);
        FUIPopupManager.Close(this);
    }

    void InPut()
    {
        _fui.m_input.text = "";
    }

    void InPutChange()
    {
        // The inputTextField text is read here; a newline in it is treated as the submit signal.
        string inputStr = _fui.m_input.inputTextField.text;
        if (inputStr.Contains("\n"))
        {
            CacheString(inputStr);
            AnalysisStr(inputStr);
            // Commands containing "editor" leave the console open so the editor panel stays
            // reachable.
            if (!inputStr.Contains("editor"))
            {
                OnClose();
            }
        }
    }

    void AnalysisStr(string str)
    {
        // Splits on '=' and collects every part that parses as an integer. TryParse accepts
        // trailing whitespace, so "gold=100\n" yields 100. Parts that hold a newline are then
        // replaced by their last non-empty line, which leaves "100".
        string[] parts = str.Split('=');
        List<int> numbers = new List<int>();
        for (int i = 0; i < parts.Length; i++)
        {
            int number = 0;
            if (int.TryParse(parts[i], out number))
            {
                numbers.Add(number);
            }

            if (parts[i].Contains("\n"))
            {
                string[] lines = parts[i].Split('\n');
                for (int j = 0; j < lines.Length; j++)
                {
                    if (!lines[j].Contains("\n") && lines[j] != "")
                    {
                        parts[i] = lines[j];
                    }
                }
            }
        }
        // numbers[0] is the first integer found in any part, and a command with no number does
        // nothing.
        if (parts.Length > 0 && numbers.Count > 0)
        {
            if (parts[0] == ("goto"))
            {
                int level = numbers[0];
                UserDataManager.User.level = (level);
                UIUtils.MainToBattle();
            }
            else if (parts[0] == ("gold"))
            {
                // The sign picks add or subtract; for example, gold=-50 subtracts 50, and zero
                // changes nothing.
                if (numbers[0] > 0)
                {
                    UserDataManager.AddCurrency(CurrencyType.gold, numbers[0]);
                }
                else if (numbers[0] < 0)
                {
                    UserDataManager.SubCurrency(CurrencyType.gold, -numbers[0]);
                }
            }
        }
    }

    void CacheString(string str)
    {
        // Only the first line is stored, and a new entry moves _index to the newest; a repeated
        // command leaves _index where it was.
        string log = str.Split('\n')[0];
        if (!_laststr.Contains(log) && log != "")
        {
            _laststr.Add(log);
            _index = _laststr.Count - 1;
        }
        
    }
    
    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = (UI_GMUI)window;
    }

    protected UI_GMUI _fui;
}
