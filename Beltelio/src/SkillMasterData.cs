/*
 * Loads skill parameters once from a Resources asset and builds skill data by name, reusing a
 * character's held data when its key fields match and giving null when they differ.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[CreateAssetMenu(fileName = "SkillMasterData", menuName = "ScriptableObjects/SkillMasterData")]
public class SkillMasterData : ScriptableObject
{
    private const string DataPath = "Skills/Data/SkillMasterData";
    private static SkillMasterData instance;
    
    [SerializeField] private List<SkillParameter> _skillParameters;
    
    private static SkillMasterData Instance
    {
        get
        {
            // When FeatureSettings.IsDebug is on, the asset with the _Debug suffix is loaded
            // instead.
            string _dataPath = DataPath;

            if (FeatureSettings.IsDebug)
            {
                _dataPath += "_Debug";
            }
            
            // Cached after the first load, so a later IsDebug change keeps the first asset.
            if (instance == null)
            {
                instance = Resources.Load<SkillMasterData>(_dataPath);
            }
            
            if (instance == null)
            {
                Debug.LogError("マスター未登録");
            }
            return instance;
        }
    }

    /// <summary>
    /// The data of that skill the user already holds, null when there is none.
    /// </summary>
    private static SkillData FindOldSkillData(string skillName, Character skillUser) =>
        skillUser?.skillData.Values.SelectMany(a => a).FirstOrDefault(a => a.skillMaster.skillName == skillName);
    
    public static SkillData GetSkillData(string skillName, Character skillUser)
    {
        var data =  Instance._skillParameters.Find(parameter => parameter.Master.skillName == skillName).GenerateData(skillUser);
        var oldData = FindOldSkillData(skillName, skillUser);

        data.hasData = true;

        // No user, or no held data for this name: the new object is returned with hasData false.
        if (oldData == null)
        {
            data.hasData = false;
            return data;
        }

        // The held object is kept only when bone type, animation, vector, float and damage
        // animation all match; any difference returns null.
        if (data.boneType != oldData.boneType) return null;
        if (data.animationName != oldData.animationName) return null;
        if (data.v3Value != oldData.v3Value) return null;
        if (data.fValue != oldData.fValue) return null;

        if (data.damageAnimation != oldData.damageAnimation) return null;

        return oldData;
    }
    
    public static IEnumerable<SkillMaster> GetAllSkillMaster() => Instance._skillParameters.Select((parameter) =>
      {
        // A null user has no held data, so fresh data is built just for its master.
        var data = GetSkillData(parameter.Master.skillName, null);
        return data.skillMaster;
    });
}
