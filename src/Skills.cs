/*
 * Holds a static registry with one instance per skill class and looks skills up by the state
 * stored in their data. Init fills the list once, and Get does a linear scan that returns the
 * first match.
 */
using System.Collections.Generic;
using UnityEngine;

public class Skills
{
    public static List<ISkill> mList = new List<ISkill>();

    public static void Init()
    {
        // Stops a second Init call from adding duplicate entries.
        if ( mList.Count > 0 )
        {
            return;
        }

        mList.Add( new WarriorCharge() );
        mList.Add( new WarriorFocus() );
        mList.Add( new WarriorHit() );

        mList.Add( new RogueFastAttack() );
        mList.Add( new RogueAreaAttack() );
        mList.Add( new RogueThrow() );

        mList.Add( new MageFireBall() );
        mList.Add( new MageFireWave() );
        mList.Add( new MageMeteorStrike() );
        mList.Add( new MageFrostBolt() );
        mList.Add( new MageFrezee() );
        mList.Add( new MageIceBlock() );

        mList.Add( new PaladinHolyAttack() );
        mList.Add( new PaladinHolyEnergy() );
        mList.Add( new PaladinGodHeal() );
    }

    public static ISkill Get( SkillState state )
    {
        foreach ( ISkill skill in mList )
        {
            if( skill.data.mType == state )
            {
                return skill;
            }
        }

        // Reached when nothing matches, including when Get runs before Init.
        Debug.LogWarning( "Skill: " + state + " not found in Skills list." );

        return null;
    }
}
