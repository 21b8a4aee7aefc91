/*
 * Converts a character's walking, boost and attack stats into three bar fills between 0.05 and 1.
 * setStatsFromCharacter derives the raw values, and setStats clamps them and applies them to the
 * power, jump and speed sprites.
 */
using System;
using UnityEngine;

public class CharacterStatsController : MonoBehaviour
{
  public UISprite PowerStats;
  public UISprite JumpStats;
  public UISprite SpeedStats;

  public void setStatsFromCharacter(CharacterData charData){
    WalkingStatsSerializable stats = charData.stats;
    // Example: RUN_SPEED 5.9 and ACCELERATION 5.9 give (2)*2+2 = 6, then 6/14 ≈ 0.43.
    float speed = (stats.RUN_SPEED - 3.9f) * 2 + stats.ACCELERATION - 3.9f;

    if (speed < 0f) {
      speed = 0.1F;     
      
    }
    
    speed = speed / 14;
   
    float boost = (charData.boostStats.BOOST_DURATION - 3.7f) * 
      ((charData.boostStats.SPEED_MULTIPLIER * stats.RUN_SPEED) - stats.RUN_SPEED);
    boost = boost/40;

    float power = charData.attackStats.force;
    // Example: force 100 and mass 2 give sqrt(400) = 20, then 20/650 ≈ 0.03, which setStats raises
    // to 0.05.
    power = power * charData.mass + 200;
    
    power = (float)Math.Sqrt(power);
   
    power = power / 650;

    setStats(power, boost, speed);
  }


  public void setStats(float power, float boost, float speed){
    if (power > 1F) {
      power = 1F;
    } else if (power < 0.05f) {
      power = 0.05f;
    }
    
    if (boost > 1F) {
      boost = 1F;
    } else if (boost < 0.05f) {
      boost = 0.05f;
    }
    
    if (speed > 1F) {
      speed = 1F;
    } else if (speed < 0.05f) {
      speed = 0.05f;
    }

    PowerStats.fillAmount = power;
    // The boost value drives the JumpStats bar.
    JumpStats.fillAmount = boost;
    SpeedStats.fillAmount = speed;
  }

}
