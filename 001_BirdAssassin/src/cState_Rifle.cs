/*
 * A weapon state that adds nothing to cState_Weapon.
 */
using GameEngine;

namespace Bird_Assassin
{
class cState_Rifle : cState_Weapon
{
}
}
