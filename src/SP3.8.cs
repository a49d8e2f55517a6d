/*
 * Matches the points of the current frame to ten point tracks. Each track has its own ePoint list,
 * a flag for last frame (oldPenNUse), a flag for this frame (penNUse) and a distance limit
 * (oldspeedN). IDCheckFunction works in three passes over the list it gets by reference. First,
 * each track active last frame finds its nearest point and, if that point is within its limit,
 * claims it; a point claimed by two or more tracks goes to the closest claimant. Next, active
 * tracks still unassigned each take their nearest remaining point within limit, in track order 1
 * to 10; last, points still left start tracks that were inactive last frame.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


using Microsoft.Win32;
using System.Collections.Concurrent;

using System.Management;
namespace ObdaNor
{
    public partial class SP3 : Form
    {
        #region IDCheckFunction
        /// <summary>
        /// Every track whose oldPenNUse flag is set must hold at least one point, because each
        /// distance is measured from its last element, ePointN[Count - 1]. The penNUse flags are
        /// read as well as set, so a track already marked in use on entry is skipped by the second
        /// and third passes. The method only ever sets these flags to true. An empty list skips
        /// every pass, since SPcount has length zero and every block is guarded by Count &gt; 0.
        /// </summary>
        private void IDCheckFunction(ref List<Point> checkDisPoints)
        {
            #region variables
            // Claim counter per point, indexed by the point's position in the list as it was on
            // entry. Later removals from the list do not shift these indexes, so the contest loop
            // can still match them against the cidN values.
            int[] SPcount = new int[checkDisPoints.Count];
            // Scratch distance from a track's last point to the candidate being scanned. There is
            // one per track, and each is reused in the second pass.
            double tempSPspeed = 0;
            double tempSPspeed2 = 0;
            double tempSPspeed3 = 0;
            double tempSPspeed4 = 0;
            double tempSPspeed5 = 0;
            double tempSPspeed6 = 0;
            double tempSPspeed7 = 0;
            double tempSPspeed8 = 0;
            double tempSPspeed9 = 0;
            double tempSPspeed10 = 0;
            // Nearest distance found for each track; -1 remains for a track whose first-pass block
            // did not run. The contest loop tests SPspeedN < oldspeedN again, so these values must
            // stay as the first pass left them until that loop ends.
            double SPspeed1 = -1;
            double SPspeed2 = -1;
            double SPspeed3 = -1;
            double SPspeed4 = -1;
            double SPspeed5 = -1;
            double SPspeed6 = -1;
            double SPspeed7 = -1;
            double SPspeed8 = -1;
            double SPspeed9 = -1;
            double SPspeed10 = -1;
            // Index of each track's nearest point in the list as it was on entry. The start value
            // -1 never equals a loop index j, so a track whose block did not run cannot join a
            // contest.
            double cid1 = -1;
            double cid2 = -1;
            double cid3 = -1;
            double cid4 = -1;
            double cid5 = -1;
            double cid6 = -1;
            double cid7 = -1;
            double cid8 = -1;
            double cid9 = -1;
            double cid10 = -1;
            // Copy of the point each track claimed in the first pass. The winner of a contest adds
            // and removes this copy, so it works even after other removals have shifted the list.
            Point tempSPpoint;
            // A track that made no claim keeps the default (0,0) here. Such a track never wins a
            // contest, so the default is never added to a track.
            tempSPpoint = new Point();
            Point tempSPpoint2;
            tempSPpoint2 = new Point();
            Point tempSPpoint3;
            tempSPpoint3 = new Point();
            Point tempSPpoint4;
            tempSPpoint4 = new Point();
            Point tempSPpoint5;
            tempSPpoint5 = new Point();
            Point tempSPpoint6;
            tempSPpoint6 = new Point();
            Point tempSPpoint7;
            tempSPpoint7 = new Point();
            Point tempSPpoint8;
            tempSPpoint8 = new Point();
            Point tempSPpoint9;
            tempSPpoint9 = new Point();
            Point tempSPpoint10;
            tempSPpoint10 = new Point();

            #endregion

            #region sum
            // First pass for track 1. Only a track active last frame searches, and the Count check
            // keeps checkDisPoints[0] in range.
            if (oldPen1Use && checkDisPoints.Count > 0)
            {
                // Seeds the minimum with the distance to point 0. Equal values pass the >= test
                // below, so cid1 is set on the loop's first step and is always a valid index
                // afterwards. Distance is Euclidean: from a last point of (10,10) to (13,14) it is
                // sqrt(9 + 16) = 5.
                SPspeed1 = Math.Sqrt(Math.Pow((ePoint1[ePoint1.Count - 1].X - checkDisPoints[0].X), 2) + Math.Pow((ePoint1[ePoint1.Count - 1].Y - checkDisPoints[0].Y), 2));
                for (int i = 0; i < checkDisPoints.Count; i++)
                {
                    tempSPspeed = Math.Sqrt(Math.Pow((ePoint1[ePoint1.Count - 1].X - checkDisPoints[i].X), 2) + Math.Pow((ePoint1[ePoint1.Count - 1].Y - checkDisPoints[i].Y), 2));
                    // Because the test is >=, a later point at the same distance replaces an
                    // earlier one, so ties go to the highest index. For example, two points both 5
                    // away at indexes 0 and 2 leave cid1 = 2.
                    if (SPspeed1 >= tempSPspeed)
                    {
                        SPspeed1 = tempSPspeed;
                        cid1 = i;
                    }
                }
                // Only a nearest point strictly closer than oldspeed1 becomes a claim: with
                // oldspeed1 = 8, a distance of 5 counts but 8 does not. A track whose nearest
                // point is too far still has cid1 set, but the same test keeps it out of the
                // contest loop.
                if (SPspeed1 < oldspeed1)
                {
                    // The claim is only counted here, not applied. The point stays in the list
                    // until a contest is settled or the second pass runs.
                    SPcount[Convert.ToInt32(cid1)]++;
                    tempSPpoint = checkDisPoints[Convert.ToInt32(cid1)];
                }
            }
            // Tracks 2 to 10 repeat the same search and claim against the same entry-time list.
            // Nothing is removed in this pass, so no track's claim depends on another's.
            if (oldPen2Use && checkDisPoints.Count > 0)
            {
                SPspeed2 = Math.Sqrt(Math.Pow((ePoint2[ePoint2.Count - 1].X - checkDisPoints[0].X), 2) + Math.Pow((ePoint2[ePoint2.Count - 1].Y - checkDisPoints[0].Y), 2));
                for (int i = 0; i < checkDisPoints.Count; i++)
                {
                    tempSPspeed2 = Math.Sqrt(Math.Pow((ePoint2[ePoint2.Count - 1].X - checkDisPoints[i].X), 2) + Math.Pow((ePoint2[ePoint2.Count - 1].Y - checkDisPoints[i].Y), 2));
                    if (SPspeed2 >= tempSPspeed2)
                    {
                        SPspeed2 = tempSPspeed2;
                        cid2 = i;
                    }
                }
                if (SPspeed2 < oldspeed2)
                {
                    SPcount[Convert.ToInt32(cid2)]++;
                    tempSPpoint2 = checkDisPoints[Convert.ToInt32(cid2)];
                }
            }

            if (oldPen3Use && checkDisPoints.Count > 0)
            {
                SPspeed3 = Math.Sqrt(Math.Pow((ePoint3[ePoint3.Count - 1].X - checkDisPoints[0].X), 2) + Math.Pow((ePoint3[ePoint3.Count - 1].Y - checkDisPoints[0].Y), 2));
                for (int i = 0; i < checkDisPoints.Count; i++)
                {
                    tempSPspeed3 = Math.Sqrt(Math.Pow((ePoint3[ePoint3.Count - 1].X - checkDisPoints[i].X), 2) + Math.Pow((ePoint3[ePoint3.Count - 1].Y - checkDisPoints[i].Y), 2));
                    if (SPspeed3 >= tempSPspeed3)
                    {
                        SPspeed3 = tempSPspeed3;
                        cid3 = i;
                    }
                }
                if (SPspeed3 < oldspeed3)
                {
                    SPcount[Convert.ToInt32(cid3)]++;
                    tempSPpoint3 = checkDisPoints[Convert.ToInt32(cid3)];
                }
            }

            if (oldPen4Use && checkDisPoints.Count > 0)
            {
                SPspeed4 = Math.Sqrt(Math.Pow((ePoint4[ePoint4.Count - 1].X - checkDisPoints[0].X), 2) + Math.Pow((ePoint4[ePoint4.Count - 1].Y - checkDisPoints[0].Y), 2));
                for (int i = 0; i < checkDisPoints.Count; i++)
                {
                    tempSPspeed4 = Math.Sqrt(Math.Pow((ePoint4[ePoint4.Count - 1].X - checkDisPoints[i].X), 2) + Math.Pow((ePoint4[ePoint4.Count - 1].Y - checkDisPoints[i].Y), 2));
                    if (SPspeed4 >= tempSPspeed4)
                    {
                        SPspeed4 = tempSPspeed4;
                        cid4 = i;
                    }
                }
                if (SPspeed4 < oldspeed4)
                {
                    SPcount[Convert.ToInt32(cid4)]++;
                    tempSPpoint4 = checkDisPoints[Convert.ToInt32(cid4)];
                }
            }

            if (oldPen5Use && checkDisPoints.Count > 0)
            {
                SPspeed5 = Math.Sqrt(Math.Pow((ePoint5[ePoint5.Count - 1].X - checkDisPoints[0].X), 2) + Math.Pow((ePoint5[ePoint5.Count - 1].Y - checkDisPoints[0].Y), 2));
                for (int i = 0; i < checkDisPoints.Count; i++)
                {
                    tempSPspeed5 = Math.Sqrt(Math.Pow((ePoint5[ePoint5.Count - 1].X - checkDisPoints[i].X), 2) + Math.Pow((ePoint5[ePoint5.Count - 1].Y - checkDisPoints[i].Y), 2));
                    if (SPspeed5 >= tempSPspeed5)
                    {
                        SPspeed5 = tempSPspeed5;
                        cid5 = i;
                    }
                }
                if (SPspeed5 < oldspeed5)
                {
                    SPcount[Convert.ToInt32(cid5)]++;
                    tempSPpoint5 = checkDisPoints[Convert.ToInt32(cid5)];
                }
            }


            if (oldPen6Use && checkDisPoints.Count > 0)
            {
                SPspeed6 = Math.Sqrt(Math.Pow((ePoint6[ePoint6.Count - 1].X - checkDisPoints[0].X), 2) + Math.Pow((ePoint6[ePoint6.Count - 1].Y - checkDisPoints[0].Y), 2));
                for (int i = 0; i < checkDisPoints.Count; i++)
                {
                    tempSPspeed6 = Math.Sqrt(Math.Pow((ePoint6[ePoint6.Count - 1].X - checkDisPoints[i].X), 2) + Math.Pow((ePoint6[ePoint6.Count - 1].Y - checkDisPoints[i].Y), 2));
                    if (SPspeed6 >= tempSPspeed6)
                    {
                        SPspeed6 = tempSPspeed6;
                        cid6 = i;
                    }
                }
                if (SPspeed6 < oldspeed6)
                {
                    SPcount[Convert.ToInt32(cid6)]++;
                    tempSPpoint6 = checkDisPoints[Convert.ToInt32(cid6)];
                }
            }

            if (oldPen7Use && checkDisPoints.Count > 0)
            {
                SPspeed7 = Math.Sqrt(Math.Pow((ePoint7[ePoint7.Count - 1].X - checkDisPoints[0].X), 2) + Math.Pow((ePoint7[ePoint7.Count - 1].Y - checkDisPoints[0].Y), 2));
                for (int i = 0; i < checkDisPoints.Count; i++)
                {
                    tempSPspeed7 = Math.Sqrt(Math.Pow((ePoint7[ePoint7.Count - 1].X - checkDisPoints[i].X), 2) + Math.Pow((ePoint7[ePoint7.Count - 1].Y - checkDisPoints[i].Y), 2));
                    if (SPspeed7 >= tempSPspeed7)
                    {
                        SPspeed7 = tempSPspeed7;
                        cid7 = i;
                    }
                }
                if (SPspeed7 < oldspeed7)
                {
                    SPcount[Convert.ToInt32(cid7)]++;
                    tempSPpoint7 = checkDisPoints[Convert.ToInt32(cid7)];
                }
            }

            if (oldPen8Use && checkDisPoints.Count > 0)
            {
                SPspeed8 = Math.Sqrt(Math.Pow((ePoint8[ePoint8.Count - 1].X - checkDisPoints[0].X), 2) + Math.Pow((ePoint8[ePoint8.Count - 1].Y - checkDisPoints[0].Y), 2));
                for (int i = 0; i < checkDisPoints.Count; i++)
                {
                    tempSPspeed8 = Math.Sqrt(Math.Pow((ePoint8[ePoint8.Count - 1].X - checkDisPoints[i].X), 2) + Math.Pow((ePoint8[ePoint8.Count - 1].Y - checkDisPoints[i].Y), 2));
                    if (SPspeed8 >= tempSPspeed8)
                    {
                        SPspeed8 = tempSPspeed8;
                        cid8 = i;
                    }
                }
                if (SPspeed8 < oldspeed8)
                {
                    SPcount[Convert.ToInt32(cid8)]++;
                    tempSPpoint8 = checkDisPoints[Convert.ToInt32(cid8)];
                }
            }

            if (oldPen9Use && checkDisPoints.Count > 0)
            {
                SPspeed9 = Math.Sqrt(Math.Pow((ePoint9[ePoint9.Count - 1].X - checkDisPoints[0].X), 2) + Math.Pow((ePoint9[ePoint9.Count - 1].Y - checkDisPoints[0].Y), 2));
                for (int i = 0; i < checkDisPoints.Count; i++)
                {
                    tempSPspeed9 = Math.Sqrt(Math.Pow((ePoint9[ePoint9.Count - 1].X - checkDisPoints[i].X), 2) + Math.Pow((ePoint9[ePoint9.Count - 1].Y - checkDisPoints[i].Y), 2));
                    if (SPspeed9 >= tempSPspeed9)
                    {
                        SPspeed9 = tempSPspeed9;
                        cid9 = i;
                    }
                }
                if (SPspeed9 < oldspeed9)
                {
                    SPcount[Convert.ToInt32(cid9)]++;
                    tempSPpoint9 = checkDisPoints[Convert.ToInt32(cid9)];
                }
            }

            if (oldPen10Use && checkDisPoints.Count > 0)
            {
                SPspeed10 = Math.Sqrt(Math.Pow((ePoint10[ePoint10.Count - 1].X - checkDisPoints[0].X), 2) + Math.Pow((ePoint10[ePoint10.Count - 1].Y - checkDisPoints[0].Y), 2));
                for (int i = 0; i < checkDisPoints.Count; i++)
                {
                    tempSPspeed10 = Math.Sqrt(Math.Pow((ePoint10[ePoint10.Count - 1].X - checkDisPoints[i].X), 2) + Math.Pow((ePoint10[ePoint10.Count - 1].Y - checkDisPoints[i].Y), 2));
                    if (SPspeed10 >= tempSPspeed10)
                    {
                        SPspeed10 = tempSPspeed10;
                        cid10 = i;
                    }
                }
                // After this last track, SPcount holds, for each point, how many tracks picked it
                // as their nearest point within limit.
                if (SPspeed10 < oldspeed10)
                {
                    SPcount[Convert.ToInt32(cid10)]++;
                    tempSPpoint10 = checkDisPoints[Convert.ToInt32(cid10)];
                }
            }
            #endregion

            //2개이상 비교
            for (int j = 0; j <= SPcount.GetUpperBound(0); j++)
            {
                //비길경우 처리
                if (SPcount[j] > 1)
                {
                    // Both arrays are sized to the number of pens that claimed point j. Exactly
                    // that many pens have cidN equal to j and passed their old-speed check, so
                    // goStep ends at the array length.
                    double[] sortSPspeed = new double[SPcount[j]];
                    // Track numbers are stored as doubles so they can be the items array of
                    // Array.Sort<double, double>, paired with the distances as keys.
                    double[] SPid = new double[SPcount[j]];
                    int goStep = 0;

                    // Each pen whose counted claim is point j adds its distance and its number to
                    // the group. Pens are added in order from 1 to 10.
                    if (cid1 == j && SPspeed1 < oldspeed1)
                    {
                        // Distance and track number go into the same slot, so they stay paired
                        // through the sort.
                        sortSPspeed[goStep] = SPspeed1;
                        SPid[goStep] = 1;
                        goStep++;
                    }
                    if (cid2 == j && SPspeed2 < oldspeed2)
                    {
                        sortSPspeed[goStep] = SPspeed2;
                        SPid[goStep] = 2;
                        goStep++;
                    }
                    if (cid3 == j && SPspeed3 < oldspeed3)
                    {
                        sortSPspeed[goStep] = SPspeed3;
                        SPid[goStep] = 3;
                        goStep++;
                    }
                    if (cid4 == j && SPspeed4 < oldspeed4)
                    {
                        sortSPspeed[goStep] = SPspeed4;
                        SPid[goStep] = 4;
                        goStep++;
                    }
                    if (cid5 == j && SPspeed5 < oldspeed5)
                    {
                        sortSPspeed[goStep] = SPspeed5;
                        SPid[goStep] = 5;
                        goStep++;
                    }
                    if (cid6 == j && SPspeed6 < oldspeed6)
                    {
                        sortSPspeed[goStep] = SPspeed6;
                        SPid[goStep] = 6;
                        goStep++;
                    }
                    if (cid7 == j && SPspeed7 < oldspeed7)
                    {
                        sortSPspeed[goStep] = SPspeed7;
                        SPid[goStep] = 7;
                        goStep++;
                    }
                    if (cid8 == j && SPspeed8 < oldspeed8)
                    {
                        sortSPspeed[goStep] = SPspeed8;
                        SPid[goStep] = 8;
                        goStep++;
                    }
                    if (cid9 == j && SPspeed9 < oldspeed9)
                    {
                        sortSPspeed[goStep] = SPspeed9;
                        SPid[goStep] = 9;
                        goStep++;
                    }
                    if (cid10 == j && SPspeed10 < oldspeed10)
                    {
                        sortSPspeed[goStep] = SPspeed10;
                        SPid[goStep] = 10;
                        goStep++;
                    }
                    // Sorts the distances in ascending order and moves each track number with its
                    // distance, so SPid[0] ends up as the closest claimant. For example, if tracks
                    // 2 and 5 claim point j at 7 and 3, the sort gives sortSPspeed {3, 7} and SPid
                    // {5, 2}, so track 5 wins.
                    Array.Sort<double, double>(sortSPspeed, SPid);
                    #region sortSPspeed를 Sort해서 그룹을 오름차순

                    // Exactly one of the ten tests below matches the winner, and only that track
                    // takes the point. The losing claimants keep penNUse false and try again in
                    // the second pass against the reduced list.
                    if (SPid[0] == 1)
                    {
                        ePoint1.Add(tempSPpoint);
                        // Remove by value deletes the first entry equal to the stored point. The
                        // entry-time index in cid1 may no longer match the list after earlier
                        // contests have removed points.
                        checkDisPoints.Remove(tempSPpoint);
                        // Marks track 1 as taken for this frame, so the second pass leaves it
                        // alone.
                        pen1Use = true;
                    }
                    if (SPid[0] == 2)
                    {
                        ePoint2.Add(tempSPpoint2);
                        checkDisPoints.Remove(tempSPpoint2);
                        pen2Use = true;
                    }
                    if (SPid[0] == 3)
                    {
                        ePoint3.Add(tempSPpoint3);
                        checkDisPoints.Remove(tempSPpoint3);
                        pen3Use = true;
                    }
                    if (SPid[0] == 4)
                    {
                        ePoint4.Add(tempSPpoint4);
                        checkDisPoints.Remove(tempSPpoint4);
                        pen4Use = true;
                    }
                    if (SPid[0] == 5)
                    {
                        ePoint5.Add(tempSPpoint5);
                        checkDisPoints.Remove(tempSPpoint5);
                        pen5Use = true;
                    }
                    if (SPid[0] == 6)
                    {
                        ePoint6.Add(tempSPpoint6);
                        checkDisPoints.Remove(tempSPpoint6);
                        pen6Use = true;
                    }
                    if (SPid[0] == 7)
                    {
                        ePoint7.Add(tempSPpoint7);
                        checkDisPoints.Remove(tempSPpoint7);
                        pen7Use = true;
                    }
                    if (SPid[0] == 8)
                    {
                        ePoint8.Add(tempSPpoint8);
                        checkDisPoints.Remove(tempSPpoint8);
                        pen8Use = true;
                    }
                    if (SPid[0] == 9)
                    {
                        ePoint9.Add(tempSPpoint9);
                        checkDisPoints.Remove(tempSPpoint9);
                        pen9Use = true;
                    }
                    if (SPid[0] == 10)
                    {
                        ePoint10.Add(tempSPpoint10);
                        checkDisPoints.Remove(tempSPpoint10);
                        pen10Use = true;
                    }
                    #endregion
                }
            }

            // Second pass: each track that was active last frame and did not win a contest
            // searches the remaining points again. This includes a track whose first-pass claim
            // was uncontested. Tracks run in order 1 to 10 on a shrinking list, so a
            // lower-numbered track can take a point that a higher one claimed alone, if that point
            // is now its nearest.
            if (oldPen1Use && !pen1Use && checkDisPoints.Count > 0)
            {
                // xyz starts at 0, and the loop always sets it on its first step, so it is a valid
                // index into the current list.
                int xyz = 0;
                // The track's last point has not changed since the first pass, because the track
                // took no point. Only the candidate list has changed, so the nearest point may
                // differ from the earlier claim.
                SPspeed1 = Math.Sqrt(Math.Pow((ePoint1[ePoint1.Count - 1].X - checkDisPoints[0].X), 2) + Math.Pow((ePoint1[ePoint1.Count - 1].Y - checkDisPoints[0].Y), 2));
                for (int zxqq = 0; zxqq < checkDisPoints.Count; zxqq++)
                {
                    tempSPspeed = Math.Sqrt(Math.Pow((ePoint1[ePoint1.Count - 1].X - checkDisPoints[zxqq].X), 2) + Math.Pow((ePoint1[ePoint1.Count - 1].Y - checkDisPoints[zxqq].Y), 2));
                    if (SPspeed1 >= tempSPspeed)
                    {
                        SPspeed1 = tempSPspeed;
                        xyz = zxqq;
                    }
                }
                // Same strict limit as in the first pass. A track with no point within oldspeed1
                // stays unassigned, and the third pass will not reuse it because oldPen1Use is
                // set.
                if (SPspeed1 < oldspeed1)
                {
                    ePoint1.Add(checkDisPoints[xyz]);
                    // Here the index comes straight from the search on the current list, so
                    // RemoveAt can be used instead of removing by value.
                    checkDisPoints.RemoveAt(xyz);
                    pen1Use = true;
                }
            }
            // Tracks 2 to 10 follow the same rule. Each one sees the list after every
            // lower-numbered track has removed its point.
            if (oldPen2Use && !pen2Use && checkDisPoints.Count > 0)
            {
                int xyz = 0;
                SPspeed2 = Math.Sqrt(Math.Pow((ePoint2[ePoint2.Count - 1].X - checkDisPoints[0].X), 2) + Math.Pow((ePoint2[ePoint2.Count - 1].Y - checkDisPoints[0].Y), 2));
                for (int i = 0; i < checkDisPoints.Count; i++)
                {
                    tempSPspeed2 = Math.Sqrt(Math.Pow((ePoint2[ePoint2.Count - 1].X - checkDisPoints[i].X), 2) + Math.Pow((ePoint2[ePoint2.Count - 1].Y - checkDisPoints[i].Y), 2));
                    if (SPspeed2 >= tempSPspeed2)
                    {
                        SPspeed2 = tempSPspeed2;
                        xyz = i;
                    }
                }
                if (SPspeed2 < oldspeed2)
                {
                    ePoint2.Add(checkDisPoints[xyz]);
                    checkDisPoints.RemoveAt(xyz);
                    pen2Use = true;
                }
            }

            if (oldPen3Use && !pen3Use && checkDisPoints.Count > 0)
            {
                int xyz = 0;
                SPspeed3 = Math.Sqrt(Math.Pow((ePoint3[ePoint3.Count - 1].X - checkDisPoints[0].X), 2) + Math.Pow((ePoint3[ePoint3.Count - 1].Y - checkDisPoints[0].Y), 2));
                for (int i = 0; i < checkDisPoints.Count; i++)
                {
                    tempSPspeed3 = Math.Sqrt(Math.Pow((ePoint3[ePoint3.Count - 1].X - checkDisPoints[i].X), 2) + Math.Pow((ePoint3[ePoint3.Count - 1].Y - checkDisPoints[i].Y), 2));
                    if (SPspeed3 >= tempSPspeed3)
                    {
                        SPspeed3 = tempSPspeed3;
                        xyz = i;
                    }
                }
                if (SPspeed3 < oldspeed3)
                {
                    ePoint3.Add(checkDisPoints[xyz]);
                    checkDisPoints.RemoveAt(xyz);
                    pen3Use = true;
                }
            }

            if (oldPen4Use && !pen4Use && checkDisPoints.Count > 0)
            {
                int xyz = 0;
                SPspeed4 = Math.Sqrt(Math.Pow((ePoint4[ePoint4.Count - 1].X - checkDisPoints[0].X), 2) + Math.Pow((ePoint4[ePoint4.Count - 1].Y - checkDisPoints[0].Y), 2));
                for (int i = 0; i < checkDisPoints.Count; i++)
                {
                    tempSPspeed4 = Math.Sqrt(Math.Pow((ePoint4[ePoint4.Count - 1].X - checkDisPoints[i].X), 2) + Math.Pow((ePoint4[ePoint4.Count - 1].Y - checkDisPoints[i].Y), 2));
                    if (SPspeed4 >= tempSPspeed4)
                    {
                        SPspeed4 = tempSPspeed4;
                        xyz = i;
                    }
                }
                if (SPspeed4 < oldspeed4)
                {
                    ePoint4.Add(checkDisPoints[xyz]);
                    checkDisPoints.RemoveAt(xyz);
                    pen4Use = true;
                }
            }

            if (oldPen5Use && !pen5Use && checkDisPoints.Count > 0)
            {
                int xyz = 0;
                SPspeed5 = Math.Sqrt(Math.Pow((ePoint5[ePoint5.Count - 1].X - checkDisPoints[0].X), 2) + Math.Pow((ePoint5[ePoint5.Count - 1].Y - checkDisPoints[0].Y), 2));
                for (int i = 0; i < checkDisPoints.Count; i++)
                {
                    tempSPspeed5 = Math.Sqrt(Math.Pow((ePoint5[ePoint5.Count - 1].X - checkDisPoints[i].X), 2) + Math.Pow((ePoint5[ePoint5.Count - 1].Y - checkDisPoints[i].Y), 2));
                    if (SPspeed5 >= tempSPspeed5)
                    {
                        SPspeed5 = tempSPspeed5;
                        xyz = i;
                    }
                }
                if (SPspeed5 < oldspeed5)
                {
                    ePoint5.Add(checkDisPoints[xyz]);
                    checkDisPoints.RemoveAt(xyz);
                    pen5Use = true;
                }
            }

            if (oldPen6Use && !pen6Use && checkDisPoints.Count > 0)
            {
                int xyz = 0;
                SPspeed6 = Math.Sqrt(Math.Pow((ePoint6[ePoint6.Count - 1].X - checkDisPoints[0].X), 2) + Math.Pow((ePoint6[ePoint6.Count - 1].Y - checkDisPoints[0].Y), 2));
                for (int i = 0; i < checkDisPoints.Count; i++)
                {
                    tempSPspeed6 = Math.Sqrt(Math.Pow((ePoint6[ePoint6.Count - 1].X - checkDisPoints[i].X), 2) + Math.Pow((ePoint6[ePoint6.Count - 1].Y - checkDisPoints[i].Y), 2));
                    if (SPspeed6 >= tempSPspeed6)
                    {
                        SPspeed6 = tempSPspeed6;
                        xyz = i;
                    }
                }
                if (SPspeed6 < oldspeed6)
                {
                    ePoint6.Add(checkDisPoints[xyz]);
                    checkDisPoints.RemoveAt(xyz);
                    pen6Use = true;
                }
            }

            if (oldPen7Use && !pen7Use && checkDisPoints.Count > 0)
            {
                int xyz = 0;
                SPspeed7 = Math.Sqrt(Math.Pow((ePoint7[ePoint7.Count - 1].X - checkDisPoints[0].X), 2) + Math.Pow((ePoint7[ePoint7.Count - 1].Y - checkDisPoints[0].Y), 2));
                for (int i = 0; i < checkDisPoints.Count; i++)
                {
                    tempSPspeed7 = Math.Sqrt(Math.Pow((ePoint7[ePoint7.Count - 1].X - checkDisPoints[i].X), 2) + Math.Pow((ePoint7[ePoint7.Count - 1].Y - checkDisPoints[i].Y), 2));
                    if (SPspeed7 >= tempSPspeed7)
                    {
                        SPspeed7 = tempSPspeed7;
                        xyz = i;
                    }
                }
                if (SPspeed7 < oldspeed7)
                {
                    ePoint7.Add(checkDisPoints[xyz]);
                    checkDisPoints.RemoveAt(xyz);
                    pen7Use = true;
                }
            }

            if (oldPen8Use && !pen8Use && checkDisPoints.Count > 0)
            {
                int xyz = 0;
                SPspeed8 = Math.Sqrt(Math.Pow((ePoint8[ePoint8.Count - 1].X - checkDisPoints[0].X), 2) + Math.Pow((ePoint8[ePoint8.Count - 1].Y - checkDisPoints[0].Y), 2));
                for (int i = 0; i < checkDisPoints.Count; i++)
                {
                    tempSPspeed8 = Math.Sqrt(Math.Pow((ePoint8[ePoint8.Count - 1].X - checkDisPoints[i].X), 2) + Math.Pow((ePoint8[ePoint8.Count - 1].Y - checkDisPoints[i].Y), 2));
                    if (SPspeed8 >= tempSPspeed8)
                    {
                        SPspeed8 = tempSPspeed8;
                        xyz = i;
                    }
                }
                if (SPspeed8 < oldspeed8)
                {
                    ePoint8.Add(checkDisPoints[xyz]);
                    checkDisPoints.RemoveAt(xyz);
                    pen8Use = true;
                }
            }

            if (oldPen9Use && !pen9Use && checkDisPoints.Count > 0)
            {
                int xyz = 0;
                SPspeed9 = Math.Sqrt(Math.Pow((ePoint9[ePoint9.Count - 1].X - checkDisPoints[0].X), 2) + Math.Pow((ePoint9[ePoint9.Count - 1].Y - checkDisPoints[0].Y), 2));
                for (int i = 0; i < checkDisPoints.Count; i++)
                {
                    tempSPspeed9 = Math.Sqrt(Math.Pow((ePoint9[ePoint9.Count - 1].X - checkDisPoints[i].X), 2) + Math.Pow((ePoint9[ePoint9.Count - 1].Y - checkDisPoints[i].Y), 2));
                    if (SPspeed9 >= tempSPspeed9)
                    {
                        SPspeed9 = tempSPspeed9;
                        xyz = i;
                    }
                }
                if (SPspeed9 < oldspeed9)
                {
                    ePoint9.Add(checkDisPoints[xyz]);
                    checkDisPoints.RemoveAt(xyz);
                    pen9Use = true;
                }
            }

            // After this last track, the list holds only points that no track active last frame
            // took.
            if (oldPen10Use && !pen10Use && checkDisPoints.Count > 0)
            {
                int xyz = 0;
                SPspeed10 = Math.Sqrt(Math.Pow((ePoint10[ePoint10.Count - 1].X - checkDisPoints[0].X), 2) + Math.Pow((ePoint10[ePoint10.Count - 1].Y - checkDisPoints[0].Y), 2));
                for (int i = 0; i < checkDisPoints.Count; i++)
                {
                    tempSPspeed10 = Math.Sqrt(Math.Pow((ePoint10[ePoint10.Count - 1].X - checkDisPoints[i].X), 2) + Math.Pow((ePoint10[ePoint10.Count - 1].Y - checkDisPoints[i].Y), 2));
                    if (SPspeed10 >= tempSPspeed10)
                    {
                        SPspeed10 = tempSPspeed10;
                        xyz = i;
                    }
                }
                if (SPspeed10 < oldspeed10)
                {
                    ePoint10.Add(checkDisPoints[xyz]);
                    checkDisPoints.RemoveAt(xyz);
                    pen10Use = true;
                }
            }

            // Third pass: leftover points start tracks that were inactive last frame. For example,
            // if tracks 1 and 2 were active and are now in use, and track 3 is idle, the first
            // leftover point goes to track 3 and the next to track 4.
            if (checkDisPoints.Count > 0)
            {
                // Each step hands out at most one point. If every track is in use or was active
                // last frame, no branch matches, the index moves on, and the point stays in the
                // list for the caller.
                for (int i = 0; i < checkDisPoints.Count; i++)
                {
                    // The else-if chain hands the current point to the lowest-numbered pen that is
                    // not yet in use and was not down last frame.
                    if (!pen1Use && !oldPen1Use)
                    {
                        // A pen that was down last frame but found no point in this frame is not
                        // reused: the chain passes it by and the point goes to the next free pen.
                        if (!oldPen1Use)
                        {
                            ePoint1.Add(checkDisPoints[i]);
                            // After RemoveAt, the next point moves into slot i, so the loop index
                            // steps back to take it next.
                            checkDisPoints.RemoveAt(i--);
                            // Setting the flag makes the chain skip track 1 for the next point, so
                            // each idle track takes at most one point per call.
                            pen1Use = true;
                        }
                    }
                    else if (!pen2Use && !oldPen2Use)
                    {
                        if (!oldPen2Use)
                        {
                            ePoint2.Add(checkDisPoints[i]);
                            checkDisPoints.RemoveAt(i--);
                            pen2Use = true;
                        }
                    }
                    else if (!pen3Use && !oldPen3Use)
                    {
                        if (!oldPen3Use)
                        {
                            ePoint3.Add(checkDisPoints[i]);
                            checkDisPoints.RemoveAt(i--);
                            pen3Use = true;
                        }
                    }
                    else if (!pen4Use && !oldPen4Use)
                    {
                        if (!oldPen4Use)
                        {
                            ePoint4.Add(checkDisPoints[i]);
                            checkDisPoints.RemoveAt(i--);
                            pen4Use = true;
                        }
                    }
                    else if (!pen5Use && !oldPen5Use)
                    {
                        if (!oldPen5Use)
                        {
                            ePoint5.Add(checkDisPoints[i]);
                            checkDisPoints.RemoveAt(i--);
                            pen5Use = true;
                        }
                    }
                    else if (!pen6Use && !oldPen6Use)
                    {
                        if (!oldPen6Use)
                        {
                            ePoint6.Add(checkDisPoints[i]);
                            checkDisPoints.RemoveAt(i--);
                            pen6Use = true;
                        }
                    }
                    else if (!pen7Use && !oldPen7Use)
                    {
                        if (!oldPen7Use)
                        {
                            ePoint7.Add(checkDisPoints[i]);
                            checkDisPoints.RemoveAt(i--);
                            pen7Use = true;
                        }
                    }
                    else if (!pen8Use && !oldPen8Use)
                    {
                        if (!oldPen8Use)
                        {
                            ePoint8.Add(checkDisPoints[i]);
                            checkDisPoints.RemoveAt(i--);
                            pen8Use = true;
                        }
                    }
                    else if (!pen9Use && !oldPen9Use)
                    {
                        if (!oldPen9Use)
                        {
                            ePoint9.Add(checkDisPoints[i]);
                            checkDisPoints.RemoveAt(i--);
                            pen9Use = true;
                        }
                    }
                    else if (!pen10Use && !oldPen10Use)
                    {
                        // This is the last branch of the chain; when track 10 is also unavailable,
                        // the point is left unassigned.
                        if (!oldPen10Use)
                        {
                            ePoint10.Add(checkDisPoints[i]);
                            checkDisPoints.RemoveAt(i--);
                            pen10Use = true;
                        }
                    }
                }
            }
        }
        #endregion
    }
}
