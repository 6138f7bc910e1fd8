/*
 * Runs the idiom fill-in puzzle for the Battle, Exam and Chat game states. ReStart loads the
 * level, lays word cells onto the grid panel and builds the answer tiles. Blank cells go into
 * _wordItems, and every cell is grouped under each idiom whose text contains its character; groups
 * that are too large are trimmed to one adjacent row or column chain. The player picks a blank
 * cell (_curSelect) and then an answer tile. CheckIdiom then scores each idiom, removes solved
 * ones and, when none remain, plays GameWin. Tips fill the correct character from a stored count
 * or a reward video, and Exam mode adds a one-second countdown.
 */
using Game;

using System;
using System.Collections;
using System.Collections.Generic;
using AllGlobal;
using FairyGUI;
using Newtonsoft.Json;
using UnityEngine;

public class FUIWindow_GameUIVO : FUIWindowBase
{
	/// <summary>
	/// Idiom text mapped to its cells; entries are removed when solved, so an empty dictionary
	/// means the level is won.
	/// </summary>
	private Dictionary<string, List<UI_word_item>> _idiomItems = new Dictionary<string, List<UI_word_item>>();

	/// <summary>
	/// Only the blank cells, in level word order; each cell's _selectIndex is its position here,
	/// and _curSelect indexes this list.
	/// </summary>
	private List<UI_word_item> _wordItems = new List<UI_word_item>();

	/// <summary>
	/// Tiles the player picks from; a hidden tile's character currently sits on the board.
	/// </summary>
	private List<UI_word_item_6> _answerItems = new List<UI_word_item_6>();

	/// <summary>
	/// True until ReStart finishes and after home, timeout or win; the exam countdown only ticks
	/// while it is false.
	/// </summary>
	private bool _gameOver = true;

	private LevelData _levelData;

	private ExamInfoPO _examInfo;

	private int _curSelect;

	private List<UI_word_item> _curIdiom;

	private static int TipTotallTimes;

	private int _examTime;

	private bool _tutorial;

	/// <summary>
	/// Once set, the countdown coroutine keeps running across restarts, so it is started only once
	/// per window.
	/// </summary>
	private bool UpdateOpen;

	protected UI_GameUI _fui;

	public override void InitOnAwake()
	{
		_fui.m_Btn_home.onClick.Add(delegate ()
		{
			_gameOver = true;
			if (Global.IsGameState(GameState.Battle))
			{
				Statistics.ExitGame(GameState.Battle, UserDataManager.User.level);
			}
			else if (Global.IsGameState(GameState.Exam))
			{
				Statistics.ExitGame(GameState.Exam, (_examInfo != null) ? _examInfo.id : 0);
			}
			else if (Global.IsGameState(GameState.Chat))
			{
				Statistics.ExitGame(GameState.Chat, (int)param);
			}
			UIUtils.BattleToMain();
		});
		_fui.m_Btn_tip.onClick.Add(OnClickTip);
		if (SingleBase<OnlineParamManager>.Instance().isOpenShieldAllAd())
		{
			_fui.m_Btn_tip.visible = false;
		}
		// _tutorial is never reset, so it holds for the window's lifetime.
		if (TutorialUtils.IsTutorialIn(TutorialType.Battle_Guide))
		{
			_tutorial = true;
			_fui.m_Btn_home.visible = false;
			_fui.m_Btn_tip.visible = false;
			_fui.m_guide.visible = true;
		}
	}

	/// <summary>
	/// Leaves _examInfo, _examTime, _tutorial and UpdateOpen as they are.
	/// </summary>
	public void Clear()
	{
		_levelData = null;
		_curSelect = 0;
		_curIdiom = null;
		_gameOver = true;
	}

	public override void ReShow()
	{
		Clear();
		ReStart();
	}

	/// <summary>
	/// The order is required: _levelData feeds the layout, UpdateRiddleList builds the groups that
	/// SetIdiomItemDic trims, and SetCurIdiom needs _wordItems and _curSelect.
	/// </summary>
	public override void ReStart()
	{
		AudioManager.PlaySound(SoundId.battle_start_sound, 0);
		SetLevelData();
		UpdateRiddleList();
		SetIdiomItemDic();
		UpdataAnswerList();
		SetCurIdiom();
		CurItemSelected(true);
		TipTotallTimes = _wordItems.Count;
		_fui.m_Btn_tip.m_title.text = UserDataManager.User.gameTipCount.ToString();
		_gameOver = false;
		ReTipUI();
	}

	private void SetLevelData()
	{
		if (Global.IsGameState(GameState.Battle))
		{
			LevelInfoPO levelInfoPO = SingleBase<IdiomLevelManager>.Instance().CurLevelInfo();
			if (levelInfoPO != null)
			{
				_levelData = SingleBase<LevelDataManager>.Instance().LoadLevelData(levelInfoPO.loadId, true);
			}
			else
			{
				_levelData = SingleBase<LevelDataManager>.Instance().LoadLevelData(1, true);
			}
			Statistics.InGame(GameState.Battle, UserDataManager.User.level);
		}
		else if (Global.IsGameState(GameState.Exam))
		{
			_examInfo = SingleBase<ExamManager>.Instance().UpExamInfo();
			if (_examInfo != null)
			{
				_examTime = _examInfo.time;
				_fui.m_time.text = _examTime.ToString() + "秒";
				_levelData = SingleBase<LevelDataManager>.Instance().LoadLevelData(_examInfo.loadId, true);
			}
			else
			{
				// This fallback does not set _examTime or the time text.
				_examInfo = SingleBase<ExamManager>.Instance().infos[0];
				_levelData = SingleBase<LevelDataManager>.Instance().LoadLevelData(1, true);
			}
			Statistics.InGame(GameState.Exam, (_examInfo != null) ? _examInfo.id : 0);
		}
		else if (Global.IsGameState(GameState.Chat))
		{
			ChatLevelInfoPO value = PropertyManager.GetValue<ChatLevelInfoPO>((int)param);
			if (value != null)
			{
				// In the tutorial, Chat levels load with the second argument false.
				_levelData = SingleBase<LevelDataManager>.Instance().LoadLevelData(value.loadId, !_tutorial);
			}
			else
			{
				_levelData = SingleBase<LevelDataManager>.Instance().LoadLevelData(1, true);
			}
			Statistics.InGame(GameState.Chat, (int)param);
		}
		if (Global.IsGameState(GameState.Battle))
		{
			_fui.m_com_game.visible = true;
			_fui.m_com_kaoshi.visible = false;
			_fui.m_com_time.visible = false;
			_fui.m_gameLevel.text = UserDataManager.User.level.ToString();
		}
		else if (Global.IsGameState(GameState.Chat))
		{
			_fui.m_com_game.visible = false;
			_fui.m_com_kaoshi.visible = false;
			_fui.m_com_time.visible = false;
		}
		else if (Global.IsGameState(GameState.Exam))
		{
			_fui.m_com_game.visible = false;
			_fui.m_com_kaoshi.visible = true;
			_fui.m_com_time.visible = true;
			_fui.m_kaoshiTi.text = _examInfo.tip;
			if (!UpdateOpen)
			{
				UpdateOpen = true;
				SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(UpdateTime());
			}
		}
	}

	/// <summary>
	/// Ticks once a second. For example, with a time of 60, after 15 ticks _examTime is 45 and the
	/// bar is 45/60*100 = 75. At 0 it ends the exam with null instead of the idiom list that
	/// GameWin passes.
	/// </summary>
	private IEnumerator UpdateTime()
	{
		while (UpdateOpen)
		{
			if (Global.IsGameState(GameState.Exam) && !_gameOver)
			{
				if (_examTime > 0)
				{
					_examTime--;
					_fui.m_time.text = _examTime.ToString() + "秒";
					_fui.m_Com_jindutiao.value = ((float)_examTime / (float)_examInfo.time) * 100;
				}
				else
				{
					_gameOver = true;
					UIUtils.ExamToOver(null);
				}
			}
			yield return new WaitForSeconds(1f);
		}
	}

	private void UpdateRiddleList()
	{
		if (_levelData == null)
		{
			return;
		}
		_idiomItems.Clear();
		for (int i = 0; i < _levelData.idiom.Count; i++)
		{
			_idiomItems.Add(_levelData.idiom[i], new List<UI_word_item>());
		}
		_wordItems.Clear();
		_fui.m_topicMap.AllChildSetVisible(false);
		for (int j = 0; j < _levelData.word.Count; j++)
		{
			// Maps the word's grid position to a child index of m_topicMap.
			int index = IndexByWorldPos(j);
			UI_word_item item = _fui.m_topicMap.GetChildAt(index) as UI_word_item;
			item.SetItem(_levelData.word[j], _levelData.posx[j], _levelData.posy[j]);
			// Word indices listed in answer become blank cells the player must fill.
			if (_levelData.answer.Contains(j))
			{
				_wordItems.Add(item);
				item.m_item.m_word.text = "";
				item.m_item.t_empty.Play();
				item._selectIndex = _wordItems.Count - 1;
				item.onClick.Set(delegate ()
				{
					OnClickRiddle(item);
					// Selects the cell, then recomputes _curIdiom for it.
					SetCurIdiom();
				});
			}
			else
			{
				item.m_item.m_word.text = _levelData.word[j];
				item.m_item.t_noraml.Play();
				// A fixed cell drops the click handler it may keep from a blank of an earlier level.
				item.onClick.Set(delegate ()
				{
				});
			}
			// Matching is by character, not by position, so a cell can also join a group of
			// another idiom sharing that character; SetIdiomItemDic trims such groups.
			for (int i = 0; i < _levelData.idiom.Count; i++)
			{
				if (_levelData.idiom[i].Contains(item._text))
				{
					_idiomItems[_levelData.idiom[i]].Add(item);
				}
			}
		}
	}

	private void SetIdiomItemDic()
	{
		if (_levelData == null)
		{
			return;
		}
		List<UI_word_item> list = null;
		for (int i = 0; i < _levelData.idiom.Count; i++)
		{
			string text = _levelData.idiom[i];
			list = _idiomItems[text];
			// Only groups larger than IDIOM_WORD_NUM are trimmed, starting from the first cell
			// holding the idiom's first character.
			if (list.Count > Global.IDIOM_WORD_NUM)
			{
				char[] array = text.ToCharArray();
				int start = 0;
				for (int j = 0; j < list.Count; j++)
				{
					if (list[j]._text == array[0].ToString())
					{
						start = j;
						break;
					}
				}
				FiltrateIdiomItem(array, list, start);
			}
		}
		SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(StartPlay());
	}

	/// <summary>
	/// Tries a row chain and then a column chain from start, moving start up by one after each
	/// miss; once start reaches the count, the list is left untrimmed.
	/// </summary>
	private void FiltrateIdiomItem(char[] keys, List<UI_word_item> idiomList, int start)
	{
		if (start < idiomList.Count && !FiltrateItem(keys, idiomList, start, true) && !FiltrateItem(keys, idiomList, start, false))
		{
			FiltrateIdiomItem(keys, idiomList, start + 1);
		}
	}

	/// <summary>
	/// Walks forward from idiomList[start] and, for each next character, takes the first later cell
	/// that holds it and is adjacent to the last match: x off by 1 with the same y for rows, y off
	/// by 1 with the same x for columns. Every other cell goes into others. Because the search only
	/// moves forward, the chain is found only if the idiom's cells come in list order. If the chain
	/// reaches IDIOM_WORD_NUM, all others are removed and true is returned.
	/// </summary>
	private bool FiltrateItem(char[] keys, List<UI_word_item> idiomList, int start, bool isRow)
	{
		// A start past the end counts as success, which ends the recursion.
		if (start >= idiomList.Count)
		{
			return true;
		}
		int chainLength = 1;
		List<UI_word_item> others = new List<UI_word_item>();
		for (int i = 0; i < start; i++)
		{
			others.Add(idiomList[i]);
		}
		int lastIndex = start;
		UI_word_item lastItem = idiomList[start];
		int j;
		for (j = 1; j < keys.Length; j++)
		{
			for (int k = lastIndex + 1; k < idiomList.Count; k++)
			{
				if (idiomList[k]._text == keys[j].ToString())
				{
					bool adjacent = ((!isRow) ? (Mathf.Abs(lastItem._pos.y - idiomList[k]._pos.y) == 1 && lastItem._pos.x == idiomList[k]._pos.x) : (Mathf.Abs(lastItem._pos.x - idiomList[k]._pos.x) == 1 && lastItem._pos.y == idiomList[k]._pos.y));
					if (adjacent)
					{
						chainLength++;
                        lastItem = idiomList[k];
                        lastIndex = k;
                        break;
                    }
                    others.Add(idiomList[k]);
                }
                else
                {
                    others.Add(idiomList[k]);
                }
            }
        }
        for (int i = lastIndex + 1; i < idiomList.Count; i++)
        {
            others.Add(idiomList[i]);
        }
        if (chainLength == Global.IDIOM_WORD_NUM)
        {
            for (int i = 0; i < others.Count; i++)
            {
                idiomList.Remove(others[i]);
            }
            return true;
        }
        return false;
    }

	/// <summary>
	/// Moves the selection to the clicked cell. If the cell held a character, it clears the cell
	/// and makes one hidden tile with that character visible again.
	/// </summary>
	private void OnClickRiddle(UI_word_item item)
	{
		if (item == null)
		{
			return;
		}
		AudioManager.PlaySound(SoundId.battle_repeal_sound, 0);
        CurItemSelected(false);
        _curSelect = item._selectIndex;
        CurItemSelected(true);
        CurItemFill(false);
        if (!(item.m_item.m_word.text != ""))
        {
            return;
        }
        for (int i = 0; i < _answerItems.Count; i++)
        {
            if (_answerItems[i]._text == item.m_item.m_word.text && !_answerItems[i].visible)
            {
                _answerItems[i].visible = true;
                item.m_item.m_word.text = "";
                break;
            }
        }
    }

	private void UpdataAnswerList()
	{
		if (_levelData == null)
		{
			return;
		}
		// Tiles go back to the pool before the list is rebuilt, so a restart reuses them.
		_fui.m_answerList.RemoveChildrenToPool();
		_answerItems.Clear();
		int bgSize;
		float fontSize;
		ItemSize(_levelData.answer.Count, out bgSize, out fontSize);
		for (int i = 0; i < _levelData.answer.Count; i++)
		{
			UI_word_item_6 tile = _fui.m_answerList.AddItemFromPool() as UI_word_item_6;
			int wordIndex = _levelData.answer[i];
			// An out-of-range word index still gets a tile, but the tile stays out of
			// _answerItems.
			if (_levelData.word.Count > wordIndex)
			{
				tile._text = _levelData.word[wordIndex];
				tile.m_word.text = _levelData.word[wordIndex];
				_answerItems.Add(tile);
			}
			tile.SetSize(bgSize, bgSize);
			tile.m_word.SetScale(fontSize, fontSize);
			// The guide overlay's tile mirrors the first answer tile. Clicking it hides the guide,
			// hides the first list tile and fills the current cell with its character.
			if (_tutorial && i == 0)
			{
				tile = _fui.m_guide.m_word;
				tile._text = _levelData.word[wordIndex];
				tile.m_word.text = _levelData.word[wordIndex];
				tile.SetSize(bgSize, bgSize);
				tile.m_word.SetScale(fontSize, fontSize);
				tile.onClick.Set(delegate ()
				{
					_fui.m_guide.visible = false;
					if (_wordItems[0].m_item.m_word.text != "")
					{
						OnClickRiddle(_wordItems[0]);
					}
					AudioManager.PlaySound(SoundId.battle_write_sound, 0);

                    UI_word_item_6 firstTile = (UI_word_item_6)_fui.m_answerList.GetChildAt(0);
					firstTile.visible = false;
					SelectWordState(firstTile._text);
				});
			}
		}
		_fui.m_answerList.onClickItem.Add(OnClickAnswer);
	}

	/// <summary>
	/// Answer counts above 24 give 65/0.5, 15 to 24 give 81/0.6, 13 and 14 give 93/0.8, and up to
	/// 12 give 108/1; for example, 20 tiles use size 81.
	/// </summary>
	private void ItemSize(int num, out int bgSize, out float fontSize)
	{
		if (num > 24)
		{
			bgSize = 65;
			fontSize = 0.5f;
		}
		else if (num > 14)
		{
			bgSize = 81;
			fontSize = 0.6f;
		}
		else if (num > 12)
		{
			bgSize = 93;
			fontSize = 0.8f;
		}
		else
		{
			bgSize = 108;
			fontSize = 1f;
		}
	}

	private void OnClickAnswer(EventContext context)
	{
		// A filled cell first gives its character back to the pool, so the new tile replaces it.
		if (_wordItems[_curSelect].m_item.m_word.text != "")
		{
			OnClickRiddle(_wordItems[_curSelect]);
		}
		AudioManager.PlaySound(SoundId.battle_write_sound, 0);

		UI_word_item_6 tile = (UI_word_item_6)context.data;
		tile.visible = false;
		SelectWordState(tile._text);
	}

	private void SelectWordState(string text)
	{
		_wordItems[_curSelect].m_item.m_word.text = text;
		CurItemFill(true);
		// On false (a full but wrong idiom and none solved), the selection stays on this cell.
		if (CheckIdiom())
		{
			NextCurSelect();
		}
	}

	/// <summary>
	/// Looks in order for an empty cell of the current idiom, then of a related idiom sharing a
	/// cell, then for the first empty cell anywhere. If none is found, nothing is reselected.
	/// </summary>
	private void NextCurSelect()
	{
		CurItemSelected(false);
		if (_curIdiom != null)
		{
			for (int i = 0; i < _curIdiom.Count; i++)
			{
				if (_curIdiom[i].m_item.m_word.text == "")
				{
					_curSelect = _curIdiom[i]._selectIndex;
					CurItemSelected(true);
					return;
				}
			}
		}
		if (RelevanceItem())
		{
			for (int j = 0; j < _curIdiom.Count; j++)
			{
				if (_curIdiom[j].m_item.m_word.text == "")
				{
					_curSelect = _curIdiom[j]._selectIndex;
					CurItemSelected(true);
					return;
				}
			}
		}
		for (int k = 0; k < _wordItems.Count; k++)
		{
			if (_wordItems[k].m_item.m_word.text == "")
			{
				_curSelect = k;
				CurItemSelected(true);
				SetCurIdiom();
				break;
			}
		}
	}

	/// <summary>
	/// Returns the first remaining idiom in level order whose group shares a cell with _curIdiom,
	/// which may be _curIdiom itself; solved idioms are no longer keys, so TryGetValue yields null
	/// for them.
	/// </summary>
	private bool RelevanceItem()
	{
		for (int i = 0; i < _levelData.idiom.Count; i++)
		{
			_idiomItems.TryGetValue(_levelData.idiom[i], out var cells);
			if (cells == null)
			{
				continue;
			}
			for (int j = 0; j < cells.Count; j++)
			{
				for (int k = 0; k < _curIdiom.Count; k++)
				{
					if (_curIdiom[k] == cells[j])
					{
						_curIdiom = cells;
						return true;
					}
				}
			}
		}
		return false;
	}

	private void CurItemSelected(bool play)
	{
		if (_wordItems.Count <= 0)
		{
			return;
		}
		if (play)
		{
			_wordItems[_curSelect].t_select.Play();
		}
		else
		{
			_wordItems[_curSelect].t_unselect.Play();
		}
	}

	private void CurItemFill(bool play)
	{
		if (_wordItems.Count <= 0)
		{
			return;
		}
		if (play)
		{
			_wordItems[_curSelect].m_item.t_answer.Play();
		}
		else
		{
			_wordItems[_curSelect].m_item.t_empty.Play();
		}
	}

	private void SetCurIdiom()
	{
		if (_levelData == null)
		{
			return;
		}
		// Scans from last to first, so a cell shared by two idioms takes the later one in level
		// order.
		for (int idiomIndex = _levelData.idiom.Count - 1; idiomIndex >= 0; idiomIndex--)
		{
			_idiomItems.TryGetValue(_levelData.idiom[idiomIndex], out var cells);
			if (cells == null)
			{
				continue;
			}
			for (int i = 0; i < cells.Count; i++)
			{
				if (_wordItems[_curSelect] == cells[i])
				{
					_curIdiom = cells;
					return;
				}
			}
		}
	}

	/// <summary>
	/// For each remaining idiom, an all-correct group is solved, animated and removed, and a full
	/// group with any wrong character plays the error animation. The result is false only if some
	/// group failed and none was solved. An empty group counts as solved, since 0 equals 0.
	/// </summary>
	private bool CheckIdiom()
	{
		bool result = true;
		List<string> solved = new List<string>();
		foreach (string key in _idiomItems.Keys)
		{
			int filled = 0;
			int correct = 0;
			List<UI_word_item> cells = _idiomItems[key];
			for (int i = 0; i < cells.Count; i++)
			{
				if (cells[i].m_item.m_word.text != "")
				{
					filled++;
					if (cells[i].m_item.m_word.text == cells[i]._text)
					{
						correct++;
					}
				}
			}
			if (correct == cells.Count)
			{
				solved.Add(key);
				SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(SuccessPlay(cells));
			}
			else if (filled == cells.Count)
			{
				result = false;
				SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(FailPlay(cells));
			}
		}
		for (int j = 0; j < solved.Count; j++)
		{
			_idiomItems.Remove(solved[j]);
		}
		if (_idiomItems.Count <= 0)
		{
			SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(GameWin());
		}
		return result || solved.Count > 0;
	}

	private IEnumerator FailPlay(List<UI_word_item> cells)
	{
        AudioManager.PlaySound(SoundId.battle_error_sound, 0);
		for (int i = 0; i < cells.Count; i++)
		{
			cells[i].t_error.Play();
			yield return new WaitForSeconds(0.1f);
		}
	}

	private IEnumerator SuccessPlay(List<UI_word_item> cells)
	{
        AudioManager.PlaySound(SoundId.battle_sure_sound, 0);
		for (int i = 0; i < cells.Count; i++)
		{
			// Solved cells lose their click handler, so they can't be selected again.
			cells[i].onClick.Set(delegate ()
			{
			});
			cells[i].m_item.t_succeed.Play();
			cells[i].t_succeed.Play();
			yield return new WaitForSeconds(0.1f);
		}
	}

	/// <summary>
	/// Plays the intro from the last idiom to the first, 0.1 s apart, with home disabled. In the
	/// tutorial, home stays disabled and hidden.
	/// </summary>
	private IEnumerator StartPlay()
	{
		_fui.m_Btn_home.enabled = false;
		for (int i = _levelData.idiom.Count - 1; i >= 0; i--)
		{
			_idiomItems.TryGetValue(_levelData.idiom[i], out var cells);
			SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(StartPlay(cells));
			yield return new WaitForSeconds(0.1f);
		}
		if (_tutorial)
		{
			_fui.m_Btn_home.visible = false;
			_fui.m_Btn_tip.visible = false;
		}
		else
		{
			// For example, with 5 idioms: 0.5 s in the loop plus 0.5 s here, so home is re-enabled
			// about 1 s after the start.
			yield return new WaitForSeconds(0.1f * _levelData.idiom.Count);
			_fui.m_Btn_home.enabled = true;
		}
	}

	private IEnumerator StartPlay(List<UI_word_item> cells)
	{
		if (cells == null)
		{
			yield break;
		}
		for (int i = 0; i < cells.Count; i++)
		{
			cells[i].t_succeed.Play();
			yield return new WaitForSeconds(0.1f);
		}
	}

	private IEnumerator GameWin()
	{
		// Set before the delay so the exam countdown stops at once.
		_gameOver = true;
		yield return new WaitForSeconds(1f);
        AudioManager.PlaySound(SoundId.battle_over_sound, 0);
        if (_tutorial)
		{
			TutorialUtils.Tutorial_BattleWin();
		}
		if (Global.IsGameState(GameState.Battle))
		{
			Statistics.GameWin(GameState.Battle, UserDataManager.User.level);
			UIUtils.BattleToOver(_levelData.idiom);
		}
		else if (Global.IsGameState(GameState.Chat))
		{
			Statistics.GameWin(GameState.Chat, (int)param);
			UIUtils.ChatBattleToOver(_levelData.idiom);
		}
		else if (Global.IsGameState(GameState.Exam))
		{
			Statistics.GameWin(GameState.Exam, (_examInfo != null) ? _examInfo.id : 0);
			UIUtils.ExamToOver(_levelData.idiom);
		}
	}

	private int IndexByWorldPos(int pos)
	{
		// Row-major with y flipped: with panelSize 9, posx 2 and posy 0 give 2 + 8*9 = 74, and
		// posy 8 gives 2.
		return _levelData.posx[pos] + (LevelDataManager.panelSize - 1 - _levelData.posy[pos]) * LevelDataManager.panelSize;
	}

	private void OnClickTip()
	{
		if (_curSelect >= _wordItems.Count)
		{
			return;
		}
		// A stored tip is spent first; otherwise a reward video, if enabled, gives the tip and may
		// add one more when a 0 to 100 roll is at or below the extra-award value.
		if (UserDataManager.User.gameTipCount > 0)
		{
			UserDataManager.User.gameTipCount--;
			ReTipUI();
			UserDataManager.SaveUser();
			HelpGameTipAction();
		}
		else if (!SingleBase<OnlineParamManager>.Instance().IsOpenGameTipVideo())
		{
			UIUtils.ShowAutoTip("不能再提示了哦!");
		}
		else
		{
			UIUtils.OpenRewardVideo(Statistics.Video_Point_Name.game_tips, delegate
			{
				if (BXRandomUtil.Range(0f, 100f) <= SingleBase<OnlineParamManager>.Instance().GameTipVideoExtraAward())
				{
					UIUtils.ShowAutoTip("额外获得了一个小灯泡!");
					UserDataManager.User.gameTipCount++;
					UserDataManager.SaveUser();
				}
				HelpGameTipAction();
				ReTipUI();
			}, delegate
			{
			});
		}
	}

	private void ReTipUI()
	{
		if (UserDataManager.User.gameTipCount > 0)
		{
			_fui.m_Btn_tip.m_title.text = UserDataManager.User.gameTipCount.ToString();
			_fui.m_Btn_tip.m_title.visible = true;
			_fui.m_Btn_tip.m_Img_video.visible = false;
		}
		else if (SingleBase<OnlineParamManager>.Instance().IsOpenGameTipVideo())
		{
			_fui.m_Btn_tip.m_title.visible = false;
			_fui.m_Btn_tip.m_Img_video.visible = true;
		}
	}

	/// <summary>
	/// Gives back a wrong character in the current cell, then frees the needed character from a
	/// wrong cell elsewhere and hides one visible tile with it before filling the cell.
	/// </summary>
	private void HelpGameTipAction()
	{
		if (_wordItems[_curSelect].m_item.m_word.text != "" && _wordItems[_curSelect].m_item.m_word.text != _wordItems[_curSelect]._text)
		{
			OnClickRiddle(_wordItems[_curSelect]);
		}
		OnErrorRiddle(_wordItems[_curSelect]._text);
		for (int i = 0; i < _answerItems.Count; i++)
		{
			if (_answerItems[i].visible && _wordItems[_curSelect]._text == _answerItems[i]._text)
			{
				_answerItems[i].visible = false;
				break;
			}
		}
		AudioManager.PlaySound(SoundId.battle_write_sound, 0);

		TipSelectWordState(_wordItems[_curSelect]._text);
	}

	/// <summary>
	/// Clears the first cell that wrongly holds this character and shows one hidden tile with it.
	/// If no hidden tile matches, it goes on to the next such cell.
	/// </summary>
	private void OnErrorRiddle(string error)
	{
		for (int i = 0; i < _wordItems.Count; i++)
		{
			if (!(_wordItems[i].m_item.m_word.text == error) || !(_wordItems[i].m_item.m_word.text != _wordItems[i]._text))
			{
				continue;
			}
			_wordItems[i].t_unselect.Play();
            _wordItems[i].m_item.t_empty.Play();
            _wordItems[i].m_item.m_word.text = "";
            for (int j = 0; j < _answerItems.Count; j++)
            {
                if (_answerItems[j]._text == error && !_answerItems[j].visible)
                {
                    _answerItems[j].visible = true;
                    return;
                }
            }
		}
	}

	private void TipSelectWordState(string text)
	{
		_wordItems[_curSelect].m_item.m_word.text = text;
		CurItemFill(true);
		// The result is ignored: a tip always moves on.
		CheckIdiom();
		TipNextCurSelect();
	}

	/// <summary>
	/// Same order as NextCurSelect, but it targets any cell whose text differs from the correct
	/// character, so wrongly filled cells count too.
	/// </summary>
	private void TipNextCurSelect()
	{
		CurItemSelected(false);
		if (_curIdiom != null)
		{
			for (int i = 0; i < _curIdiom.Count; i++)
			{
				if (_curIdiom[i].m_item.m_word.text != _curIdiom[i]._text)
				{
					_curSelect = _curIdiom[i]._selectIndex;
					CurItemSelected(true);
					return;
				}
			}
		}
		if (RelevanceItem())
		{
			for (int j = 0; j < _curIdiom.Count; j++)
			{
				if (_curIdiom[j].m_item.m_word.text != _curIdiom[j]._text)
				{
					_curSelect = _curIdiom[j]._selectIndex;
					CurItemSelected(true);
					return;
				}
			}
		}
		for (int k = 0; k < _wordItems.Count; k++)
		{
			if (_wordItems[k].m_item.m_word.text != _wordItems[k]._text)
			{
				_curSelect = k;
				CurItemSelected(true);
				SetCurIdiom();
				break;
			}
		}
	}

	public static FUIWindowBase CreateWindow()
	{
		UIPackage.AddPackage("UI/Game");
		UI_GameUI window = UI_GameUI.CreateInstance();
		GRoot.inst.AddChild(window);
		FUIWindow_GameUIVO gameUIVO = new FUIWindow_GameUIVO();
		gameUIVO.SetWindow(window);
		return gameUIVO;
	}

	public override void SetWindow(GComponent window)
	{
		base.SetWindow(window);
		_fui = window as UI_GameUI;
	}
}
