/*
 * Defines the base equipment type and a static catalogue. Equipment holds identity text and a
 * counts value, and it exposes empty virtual hooks for battle start, turn start, before an attack,
 * hitting, being hit and attack end, so each subclass overrides only the moments it reacts to.
 * EquipmentInit builds one instance of each equipment with zero copies and splits list positions
 * into four rarity bands. It also rolls a rarity with fixed weights, which a caller can pair with
 * GetRarityBegin and GetRarityEnd to pick a position in the list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Equipments
{   
    public class Equipment
    {
        public int id;
        public string name;
        public string description;
        public int ownCounts;
        /// <summary>
        /// The number of copies held. Most subclasses multiply their effect by this value, so zero
        /// makes those effects add nothing.
        /// </summary>
        public int counts;

        /// <summary>
        /// Overridden by subclasses that keep state between hook calls, to put flags or counters
        /// back to their constructor values.
        /// </summary>
        public virtual void Reset(){}

        public virtual void SkillJudgeWhenBattleBegin(Actor.ActorStatus actorStatus){}

        public virtual void SkillJudgeWhenTurnBegin(Actor.ActorStatus equipmentHolder, Actor.ActorStatus oppositeOne){}
        
        public virtual void SkillJudgeWhileReadyToAttack(AttackMessages.AttackMessage attackMessage){}

        public virtual void SkillJudgeWhileHittedEnemy(AttackMessages.HittedMessage hittedMessage){}

        public virtual void SkillJudgeWhileBeingHitted(AttackMessages.HittedMessage hittedMessage){}

        public virtual void SkillJudgeWhileAttackFinish(AttackMessages.AttackResultMessage attackResultMessage){}
    }

    public static class EquipmentInit
    {
        public enum Rarity
        {Ordinary, Rare, Epic, Legend}

        /// <summary>
        /// The ranges are inclusive and sit back to back: Ordinary 0–16, Rare 17–34, Epic 35–44 and
        /// Legend 45–50, with each End being the next Begin minus one. total matches the 51 entries
        /// that InitEquipmentList adds.
        /// </summary>
        public static int total = 51;
        public static int ordinaryBegin = 0;
        public static int rareBegin = 17;
        public static int epicBegin = 35;
        public static int legendBegin = 45;

        public static int ordinaryEnd = rareBegin - 1;
        public static int rareEnd = epicBegin - 1;
        public static int epicEnd = legendBegin - 1;
        public static int legendEnd = total - 1;

        /// <summary>
        /// The weights sum to 1.0. RandomlyChooseRarity compares the roll against their running
        /// totals.
        /// </summary>
        public static float ordinaryProbability = 0.54f;
        public static float rareProbability = 0.35f;
        public static float epicProbability = 0.10f;
        public static float langedProbability = 0.01f;

        /// <summary>
        /// Returns -1 for a value outside the four named members, which can happen with a cast
        /// integer.
        /// </summary>
        public static int GetRarityBegin(Rarity rarity)
        {
            switch (rarity)
            {
                case Rarity.Ordinary:
                    return ordinaryBegin;
                case Rarity.Rare:
                    return rareBegin;
                case Rarity.Epic:
                    return epicBegin;
                case Rarity.Legend:
                    return legendBegin;
                default:
                    return -1;
            }
        }

        public static int GetRarityEnd(Rarity rarity)
        {
            switch (rarity)
            {
                case Rarity.Ordinary:
                    return ordinaryEnd;
                case Rarity.Rare:
                    return rareEnd;
                case Rarity.Epic:
                    return epicEnd;
                case Rarity.Legend:
                    return legendEnd;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Entries are created with zero copies, so the list works as a catalogue, and the order
        /// matters because the rarity bands are list positions. From DuanJian through
        /// SaiLeNieDeQuanShui, each position equals id minus one; for example, Shortsword with id 1
        /// is at position 0.
        /// </summary>
        public static List<Equipment> InitEquipmentList()
        {
            var equipmentList = new List<Equipment>();
            equipmentList.Add(new DuanJian(0));
            equipmentList.Add(new XiaoMuDun(0));
            equipmentList.Add(new JiTui(0));
            equipmentList.Add(new YanJing(0));
            equipmentList.Add(new MiaoZhunQi(0));
            equipmentList.Add(new ChuanJiaDan(0));
            equipmentList.Add(new CunHaoJian(0));
            equipmentList.Add(new JingDiDeShiTou(0));
            equipmentList.Add(new ShengGuangHuJing(0));
            equipmentList.Add(new ShengShangXianSu(0));
            equipmentList.Add(new DuYaDeYuMao(0));
            equipmentList.Add(new TeZhiXiaoDao(0));
            equipmentList.Add(new BuWaWa(0));
            equipmentList.Add(new ChongNengBuQiang(0));
            equipmentList.Add(new XingFengJi(0));
            equipmentList.Add(new DaXueZi(0));
            equipmentList.Add(new DieYi(0));
            // Position 17, the first Rare entry.
            equipmentList.Add(new XueZi(0));
            equipmentList.Add(new LianDao(0));
            equipmentList.Add(new CaiDao(0));
            equipmentList.Add(new ChuiJian(0));
            equipmentList.Add(new SaiLeNieDeQuanShui(0));
            equipmentList.Add(new BanJia(0));
            equipmentList.Add(new TaiJiTu(0));
            equipmentList.Add(new ShiHuaQuanZhang(0));
            equipmentList.Add(new MeiDuShaDeTouFa(0));
            equipmentList.Add(new LanSeKuLou(0));
            equipmentList.Add(new GuNaLaQuanZhang(0));
            equipmentList.Add(new ShaZhuDao(0));
            equipmentList.Add(new ZiXun(0));
            equipmentList.Add(new BaoAnDeJingGun(0));
            equipmentList.Add(new ShouHuZheZhiDun(0));
            equipmentList.Add(new YaoDao(0));
            equipmentList.Add(new MoDaoShi(0));
            equipmentList.Add(new ZuiQuanMiJi(0));
            // Position 35, the first Epic entry.
            equipmentList.Add(new LangYaBang(0));
            equipmentList.Add(new JuRenShaShou(0));
            equipmentList.Add(new ShePi(0));
            equipmentList.Add(new DuYa(0));
            equipmentList.Add(new ShuangRenJian(0));
            equipmentList.Add(new ShengGuangZhiJian(0));
            equipmentList.Add(new ShengGuangHuFu(0));
            equipmentList.Add(new ShengGuangKaiJia(0));
            equipmentList.Add(new SangZhong(0));
            equipmentList.Add(new BingShuangZhiXin(0));
            // Position 45, the first Legend entry.
            equipmentList.Add(new BuSiHuFu(0));
            equipmentList.Add(new BaoBaoBaShi(0));
            equipmentList.Add(new SheZhang(0));
            equipmentList.Add(new JinSeMiSa(0));
            equipmentList.Add(new LunHuiMiaoBiao(0));
            equipmentList.Add(new ChunGeJia(0));


            return equipmentList;
        }

        public static Rarity RandomlyChooseRarity()
        {
            // Unity's Random.value lies in [0, 1]. The running totals 0.54, 0.89 and 0.99 split
            // that range, so 0.95 returns Epic, while 0.995 or exactly 1.0 returns Legend.
            float randomValue =  UnityEngine.Random.value;

            if (randomValue < ordinaryProbability)
            {
                return Rarity.Ordinary;
            }
            else if (randomValue < ordinaryProbability + rareProbability)
            {
                return Rarity.Rare;
            }
            else if (randomValue< ordinaryProbability + rareProbability + epicProbability)
            {
                return Rarity.Epic;
            }
            else
            {
                return Rarity.Legend;
            }
        }
    }
}
