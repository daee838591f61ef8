/*
 * Defines the named bird states, bird types, bird kinds, aim options and graphics styles. Bird
 * states are cast to int to act as state ids: the turkey charge state takes ChargingLeft as its
 * own id and moves to other states by passing these values to SetStateById.
 */
namespace Bird_Assassin
{
    /// <summary>
    /// Members take implicit values from their order, so inserting or reordering one shifts the int
    /// id of every later state.
    /// </summary>
    public enum BIRD_STATES
    {
        AlwaysAttackingLeft,
        AttackingLeft,
        AttackingLeftEnd,
        AttackingLeftPa,

        AttackingRight,
        AttackingRightEnd,

        FlyingLeft,
        FlyingRight,
        FlyingLeftWithBomb,

        WalkingLeft,
        WalkingLeftKillPa,
        WalkingRight,


        BossIdle,
        BossIdleBeforeFly,
        BossWalkingLeftEnter,
        BossWalkingLeft,
        BossWalkingRight,


        BossPeckAttack,
        BossChickenCharge,
        BossFly,
        BossFall,
        BossGroundBump,

        TurkeyInitialWalkingLeft,
        TurkeyInitialWalkingRight,
        StandingLeft,
        StandingRight,

        AnimationChargeLeft,
        ChargingLeft,
        ChargingLeftToAttackPa,
        ChargingRight,
        ChargingRightWithPaHead,
        ChargingRightOffScreen,

        Spawn,
        SpawnBonusRound,

        Dying,
        DyingLeft,
        DyingRight,

        FlyingDyingLeft,
        FlyingDyingRight,

        Dead,

        ChasePlayer,

        HitRock,

        CanFall,
        Fall,

        Explode,
        ExplodeInAir,

        OstrichBossCallInOtherBirds,
        OstrichBossHeadInSand,
        OstrichBossWalkingLeftWithChickenBoss,
        OstrichBossStandingLeftWithChickenBoss,
        OstrichBossPulloutGun,
        OstrichBossShootGun,
        OstrichBossPutbackGun,

        FlyingLeftBombsAway
    }

    public enum BIRD_TYPE
    {
        Chicken,
        ChickenSuicideBomber,

        Pidgeon,
        Duck,
        Goose,
        Turkey,
        Owl,
        Ostrich,

        Truck1,
        Truck2,

        Boss,

        BossOstrich
    }

    /// <summary>
    /// Explicit values fix each kind's number, so reordering these members leaves their ints
    /// unchanged.
    /// </summary>
    public enum BIRD_KIND { Normal = 0, Evil = 1, Rich = 2 }

    public enum AIM_OPTION { DirectAim = 0, RaiseLowerAim = 1 }

    public enum GRAPHICS_STYLE { StretchToFit, LetterBoxed};
}
