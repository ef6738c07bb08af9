using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This class groups user, game, level and input data so they can be passed around as one object.
/// </summary>
public partial class Data
{
    public UserData user;
    public GameData game;
    public LevelData level;
    public InputData input;
    /// <summary>
    /// Set by MainManager after the managers are initialised.
    /// </summary>
    public UiStyle uiStyle;
    public RetryData rd;
    /// <summary>
    /// Read by Player (skills, torque buffs, the win over an enemy, the game's modes).
    /// </summary>
    public List<PlayerSkill> playerSkill = new List<PlayerSkill>();
    public PlayerBuff playerBuff = new PlayerBuff();
    public PlayerWin playerWin = new PlayerWin();
    public GameStatus gameStatus = new GameStatus();
    /// <summary>
    /// Ragdoll joint drive of the characters (ActiveRagdollJoint).
    /// </summary>
    public CharacterData character = new CharacterData();

    /// <summary>
    /// The saved progress is loaded (a new UserData when there is none), the other parts start
    /// empty and the master tables are loaded; the managers are filled in by MainManager.
    /// </summary>
    public void Initialize()
    {
        user = UserData.Load();
        game = new GameData();
        game.ad = new AdData();
        game.unityEditor = Application.isEditor;
        level = new LevelData();
        input = new InputData();
        attacks = new List<AttackData>();
        inputs = new List<InputData>();
        MasterData.Load(this);
    }

    /// <summary>
    /// The level number shown to the player, counted from 1.
    /// </summary>
    public int CurrentDisplayLevel => user.level + 1;

    /// <summary>
    /// True while a level runs and is neither cleared nor failed.
    /// </summary>
    public bool IsPlaying()
    {
        return level != null && level.root != null && !level.cleared && !level.failed;
    }

    public void StartGame()
    {
        game.initialize = true;
    }

    public void StartLevel()
    {
        user.StartLevel();
        level.StartLevel();
        // The very first level teaches the first skill; it stays a tutorial until a skill is played.
        level.tutorial = user.level == 0;
        attacks.Clear();
        inputs.Clear();
        time = 0f;
        index = 0;
    }
}
