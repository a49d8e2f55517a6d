/*
 * Packs between one and ten touch contacts into one output report and writes it to an open HID
 * handle. The caller gives the number of contacts and a flag array of active contact IDs. The
 * method scans the flags from index 0 upward, takes the first touchCount set ones, and reads the
 * newest point from the matching list, ePoint1 for ID 0 up to ePoint10 for ID 9. Each point is
 * scaled from pixels against the form's screenWidth and screenHeight to a 0..32768 range and
 * stored low byte first. When the slots are filled, bufferW goes out through Win32Api.WriteFile
 * using the length the device capabilities report.
 */
using System;
using System.Drawing;
using System.Management;
using System.Windows.Forms;

namespace ObdaNor
{
    public partial class SP3 : System.Windows.Forms.Form
    {
        #region "SP10 Core-------------------------------------------------------------------------------"

        /// <summary>
        /// Fills bufferW for touchCount contacts (1 to 10), then sends it. The contact data comes
        /// only from touchBoolIDFlag, the ePoint lists and the screen size; OpenHIDHandle and
        /// OpenCapabilities are used only by the final write, and NumberOfBytesWrite receives the
        /// count that WriteFile reports. If touchCount is outside 1..10, no branch matches and
        /// bufferW is sent exactly as the caller left it. This method never writes bufferW[0], and
        /// it never writes bytes past the last slot for the current count, so those bytes keep
        /// whatever an earlier call or the caller stored. The return value of WriteFile is
        /// discarded.
        /// </summary>
        private void sendSP10TouchDown(int touchCount, ref bool[] touchBoolIDFlag, ref byte[] bufferW, ref IntPtr OpenHIDHandle, ref Win32Api.HidCaps OpenCapabilities, ref uint NumberOfBytesWrite)
        {
            // One contact ID per report slot: t0_1 goes to slot 1 and t0_10 to slot 10. All of
            // them start at 0. A slot the scan never fills is therefore sent with ID 0, the same
            // ID that a set flag at index 0 would produce, so the report alone cannot tell the two
            // cases apart.
            byte t0_1 = default(byte), t0_2 = default(byte), t0_3 = default(byte), t0_4 = default(byte), t0_5 = default(byte), t0_6 = default(byte), t0_7 = default(byte), t0_8 = default(byte), t0_9 = default(byte), t0_10 = default(byte);

            // Pixel positions for slots 1 to 10, paired with t0_1..t0_10. default(Point) is (0,
            // 0), which scales to 0 on both axes. An unfilled slot is therefore sent as
            // coordinates 0,0, with all four of its coordinate bytes equal to 0.
            Point p1 = default(Point), p2 = default(Point), p3 = default(Point), p4 = default(Point), p5 = default(Point), p6 = default(Point), p7 = default(Point), p8 = default(Point), p9 = default(Point), p10 = default(Point);

            // Single-contact case. It needs no slot counter: the first set flag fills slot 1 and
            // the branch for that index ends the loop at once, so any later set flags are never
            // read.
            if (touchCount == 1)
            {
                // GetUpperBound(0) is Length - 1, so the loop can visit every flag, and an array
                // of 10 covers IDs 0..9. An empty array has bound -1, so the body never runs and
                // the report goes out with t0_1 = 0 and p1 = (0, 0). A null array throws from
                // GetUpperBound before anything is written to bufferW.
                for (int indx = 0; indx <= touchBoolIDFlag.GetUpperBound(0); indx++)
                {
                    // Cleared flags are skipped, so the contact chosen is the one with the lowest
                    // set index. Example: if flags 3 and 7 are both set, ID 3 is sent and flag 7
                    // is never reached.
                    if (touchBoolIDFlag[indx])
                    {
                        // Each branch ties an index to its own list, with the list number one
                        // above the index: index 0 reads ePoint1, index 9 reads ePoint10. The ID
                        // written to the report is the index itself, not the list number.
                        if (indx == 0)
                        {
                            t0_1 = 0;
                            // Count - 1 selects the most recently added point, so only the newest
                            // position of this contact is sent. The list must hold at least one
                            // point; with Count 0 the index would be -1. The list is only read
                            // here, never changed.
                            p1 = ePoint1[ePoint1.Count - 1];
                            // This break is what limits the case to one contact. Without it, the
                            // scan would go on and a later set flag would overwrite t0_1 and p1,
                            // so the report would carry the highest set ID instead of the lowest.
                            break;
                        }
                        else if (indx == 1)
                        {
                            t0_1 = 1;
                            // Index 1 reads ePoint2 and writes ID 1. The same one-apart naming
                            // runs through every branch below, up to index 9 reading ePoint10, and
                            // also through every larger count in this method.
                            p1 = ePoint2[ePoint2.Count - 1];
                            break;
                        }
                        else if (indx == 2)
                        {
                            t0_1 = 2;
                            p1 = ePoint3[ePoint3.Count - 1];
                            break;
                        }
                        else if (indx == 3)
                        {
                            t0_1 = 3;
                            // Reached only when flags 0, 1 and 2 are all clear. ID 3 then takes
                            // slot 1, with the last point of ePoint4.
                            p1 = ePoint4[ePoint4.Count - 1];
                            break;
                        }
                        else if (indx == 4)
                        {
                            t0_1 = 4;
                            // Example: flags 0..3 clear and flags 4 and 8 set. The scan stops
                            // here, so slot 1 gets ID 4 and the newest point of ePoint5; flag 8 is
                            // never examined.
                            p1 = ePoint5[ePoint5.Count - 1];
                            break;
                        }
                        else if (indx == 5)
                        {
                            t0_1 = 5;
                            p1 = ePoint6[ePoint6.Count - 1];
                            break;
                        }
                        else if (indx == 6)
                        {
                            t0_1 = 6;
                            // ID 6 and the newest point of ePoint7 are chosen only if indices 0..5
                            // are all clear.
                            p1 = ePoint7[ePoint7.Count - 1];
                            break;
                        }
                        else if (indx == 7)
                        {
                            t0_1 = 7;
                            p1 = ePoint8[ePoint8.Count - 1];
                            break;
                        }
                        else if (indx == 8)
                        {
                            t0_1 = 8;
                            p1 = ePoint9[ePoint9.Count - 1];
                            break;
                        }
                        else if (indx == 9)
                        {
                            t0_1 = 9;
                            // Index 9 is the highest ID that has a list behind it, ePoint10. It is
                            // chosen only when all nine lower flags are clear.
                            p1 = ePoint10[ePoint10.Count - 1];
                            break;
                        }
                        else
                        {
                            // A set flag at index 10 or above has no list, so the scan stops with
                            // t0_1 still 0 and p1 still (0, 0), and the report carries ID 0 at
                            // coordinates 0,0. This branch runs only when no lower index was set,
                            // because any earlier hit has already broken out of the loop.
                            break;
                        }
                    }
                }

                /*For 15bit form */
                bufferW[1] = 0x1;
                // Bytes 1 to 3 are fixed header values that are the same for every contact count
                // in this method. Only byte 4 changes between the cases.
                bufferW[2] = 2;
                bufferW[3] = 0;
                // Byte 4 holds the number of six-byte contact slots that follow from byte 5. It
                // must match the branch; if it were larger than the slots actually filled, the
                // extra slots would hold data left over from an earlier report.
                bufferW[4] = 1;
                // Slot 1 starts at byte 5 with the contact ID. Then come the fixed value 7 and X
                // and Y as two 16-bit values, each stored low byte first. Each later slot repeats
                // this six-byte layout, starting six bytes after the one before it.
                bufferW[5] = t0_1;
                bufferW[6] = 7;
                // X is multiplied by 32768 / screenWidth, which maps 0..screenWidth onto 0..32768;
                // screenWidth must not be 0. Example with screenWidth 1024, where the factor is
                // exactly 32: p1.X 512 gives 16384 = 0x4000, and & 0xFF leaves 0x00 for this low
                // byte.
                bufferW[7] = (byte) ((int)(p1.X * (32768.0F / screenWidth)) & 0xFF);
                // High byte of the same value, computed again from the same inputs: 0x4000 &
                // 0xFF00 = 0x4000, and shifting right by 8 gives 0x40. An X equal to screenWidth
                // gives exactly 32768 = 0x8000, stored as 0x00 then 0x80. Results of 65536 and
                // above lose their upper bits in this mask.
                bufferW[8] = (byte) (((int)(p1.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                // Y uses its own factor, 32768 / screenHeight, so a non-square screen still maps
                // both axes onto the same 0..32768 range. Example with screenHeight 1024 (factor
                // 32): p1.Y 300 gives 9600 = 0x2580, so this byte is 0x80.
                bufferW[9] = (byte) ((int)(p1.Y * (32768.0F / screenHeight)) & 0xFF);
                // Continuing the example, 0x2580 & 0xFF00 is 0x2500, and shifting right by 8
                // stores 0x25. Slot 1 ends here at byte 10. For a one-contact report, bytes from
                // 11 onward are not touched by this call.
                bufferW[10] = (byte) (((int)(p1.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
            }
            else if (touchCount == 2)
            {
                // Slot counter. It counts how many set flags have been used so far, which is also
                // the zero-based slot the next set flag fills. It starts at 0, so the first hit
                // goes into slot 1 (t0_1 and p1) and the second into slot 2.
                int arrIndx = 0;
                // Scans IDs from 0 upward, so slots always come out in ascending ID order,
                // whatever order the contacts began in. Example: flags 5 and 2 set gives slot 1 =
                // ID 2 and slot 2 = ID 5.
                for (int indx = 0; indx <= touchBoolIDFlag.GetUpperBound(0); indx++)
                {
                    // Only a set flag uses up a slot. A cleared index leaves arrIndx unchanged, so
                    // gaps between active IDs do not leave gaps between slots.
                    if (touchBoolIDFlag[indx])
                    {
                        // The outer test chooses the list by ID; the inner test chooses the slot
                        // by arrIndx. Index 0 is scanned first, so when its flag is set it fills
                        // slot 1.
                        if (indx == 0)
                        {
                            // arrIndx 0 means no set flag has been seen yet, so this contact
                            // becomes the first slot in the report.
                            if (arrIndx == 0)
                            {
                                t0_1 = 0;
                                p1 = ePoint1[ePoint1.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 0;
                                p2 = ePoint1[ePoint1.Count - 1];
                            }
                        }
                        else if (indx == 1)
                        {
                            // Index 1 fills slot 1 when flag 0 is clear and slot 2 when flag 0 is
                            // set. Either way it reads ePoint2 and writes ID 1.
                            if (arrIndx == 0)
                            {
                                t0_1 = 1;
                                p1 = ePoint2[ePoint2.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 1;
                                p2 = ePoint2[ePoint2.Count - 1];
                            }
                        }
                        else if (indx == 2)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 2;
                                p1 = ePoint3[ePoint3.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 2;
                                p2 = ePoint3[ePoint3.Count - 1];
                            }
                        }
                        else if (indx == 3)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 3;
                                p1 = ePoint4[ePoint4.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 3;
                                p2 = ePoint4[ePoint4.Count - 1];
                            }
                        }
                        else if (indx == 4)
                        {
                            // Example: flags set at 4 and 7 only. Index 4 arrives with arrIndx 0
                            // and fills slot 1 from ePoint5, and index 7 later fills slot 2 from
                            // ePoint8.
                            if (arrIndx == 0)
                            {
                                t0_1 = 4;
                                p1 = ePoint5[ePoint5.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 4;
                                p2 = ePoint5[ePoint5.Count - 1];
                            }
                        }
                        else if (indx == 5)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 5;
                                p1 = ePoint6[ePoint6.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 5;
                                p2 = ePoint6[ePoint6.Count - 1];
                            }
                        }
                        else if (indx == 6)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 6;
                                p1 = ePoint7[ePoint7.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 6;
                                p2 = ePoint7[ePoint7.Count - 1];
                            }
                        }
                        else if (indx == 7)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 7;
                                p1 = ePoint8[ePoint8.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 7;
                                p2 = ePoint8[ePoint8.Count - 1];
                            }
                        }
                        else if (indx == 8)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 8;
                                p1 = ePoint9[ePoint9.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 8;
                                p2 = ePoint9[ePoint9.Count - 1];
                            }
                        }
                        else if (indx == 9)
                        {
                            // ID 9 from ePoint10. With two slots it lands in slot 2 only when
                            // exactly one lower flag is set. If two lower flags are set, the loop
                            // has already ended before reaching it.
                            if (arrIndx == 0)
                            {
                                t0_1 = 9;
                                p1 = ePoint10[ePoint10.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 9;
                                p2 = ePoint10[ePoint10.Count - 1];
                            }
                        }
                        // Advances for every set flag, including a flag at index 10 or above that
                        // matched none of the branches. Such a flag still uses up a slot, which
                        // keeps ID 0 and point (0, 0). Example: an 11-entry flag array with flags
                        // 3 and 10 set gives slot 1 = ID 3 and slot 2 = ID 0 at 0,0.
                        arrIndx += 1;
                    }
                    // This test runs on every pass, set flag or not, but it can only become true
                    // right after an increment. Stopping at 2 keeps arrIndx from reaching a value
                    // that has no slot, and any further set flags are ignored.
                    if (arrIndx == 2)
                    {
                        break;
                    }
                }
                // Header for two contacts: bytes 1 to 3 are the same as in the single-contact
                // report. The count byte below is the only header difference.
                bufferW[1] = 0x1;
                bufferW[2] = 2;
                bufferW[3] = 0;
                // Two slots follow, at bytes 5..10 and 11..16.
                bufferW[4] = 2;
                // Slot 1 ID is the lower of the two active IDs, because of the ascending scan.
                bufferW[5] = t0_1;
                bufferW[6] = 7;
                // Example with screenWidth 2048, where the factor is exactly 16: p1.X 700 gives
                // 11200 = 0x2BC0, so this byte is 0xC0 and the next is 0x2B.
                bufferW[7] = (byte) ((int)(p1.X * (32768.0F / screenWidth)) & 0xFF);
                bufferW[8] = (byte) (((int)(p1.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                // Y for slot 1 uses the same mask-and-shift split as X. The cast to int truncates
                // toward zero before masking, so any fraction from the scaling is dropped, not
                // rounded.
                bufferW[9] = (byte) ((int)(p1.Y * (32768.0F / screenHeight)) & 0xFF);
                bufferW[10] = (byte) (((int)(p1.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
                // Slot 2 begins six bytes after slot 1, at byte 11, with the same order: ID, 7, X
                // low, X high, Y low, Y high.
                bufferW[11] = t0_2;
                bufferW[12] = 7;
                // p2 is scaled exactly like p1. If only one flag was set, p2 is still (0, 0) and
                // t0_2 is still 0, so slot 2 goes out as ID 0 with all four coordinate bytes 0.
                bufferW[13] = (byte) ((int)(p2.X * (32768.0F / screenWidth)) & 0xFF);
                bufferW[14] = (byte) (((int)(p2.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                // Y example with screenHeight 1024 (factor 32): p2.Y 300 gives 9600 = 0x2580, so
                // this byte is 0x80 and the following one is 0x25.
                bufferW[15] = (byte) ((int)(p2.Y * (32768.0F / screenHeight)) & 0xFF);
                // Last byte of a two-contact report is index 16. Bytes 17 and up keep whatever a
                // previous report with more contacts left there, and WriteFile sends them as they
                // are.
                bufferW[16] = (byte) (((int)(p2.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
            }
            else if (touchCount == 3)
            {
                // Same counter as the two-contact case, now running to 3. It still starts at 0 on
                // every call, because it is a fresh local for this branch.
                int arrIndx = 0;
                // Example with flags 1, 2, 3 and 8 set: IDs 1, 2 and 3 fill slots 1 to 3, and the
                // loop ends before index 8 is checked.
                for (int indx = 0; indx <= touchBoolIDFlag.GetUpperBound(0); indx++)
                {
                    // A cleared flag neither reads a list nor moves arrIndx, so the three slots
                    // always hold the three lowest set IDs.
                    if (touchBoolIDFlag[indx])
                    {
                        // ID 0 reads ePoint1. The inner chain picks which of the three slots
                        // receives it, based on how many set flags came before.
                        if (indx == 0)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 0;
                                p1 = ePoint1[ePoint1.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 0;
                                p2 = ePoint1[ePoint1.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 0;
                                p3 = ePoint1[ePoint1.Count - 1];
                            }
                        }
                        else if (indx == 1)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 1;
                                p1 = ePoint2[ePoint2.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 1;
                                p2 = ePoint2[ePoint2.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                // Index 1 reaches slot 3 here only if arrIndx is already 2 when
                                // index 1 is scanned. The counter is the only thing that decides
                                // the slot.
                                t0_3 = 1;
                                p3 = ePoint2[ePoint2.Count - 1];
                            }
                        }
                        else if (indx == 2)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 2;
                                p1 = ePoint3[ePoint3.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 2;
                                p2 = ePoint3[ePoint3.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 2;
                                p3 = ePoint3[ePoint3.Count - 1];
                            }
                        }
                        else if (indx == 3)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 3;
                                p1 = ePoint4[ePoint4.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 3;
                                p2 = ePoint4[ePoint4.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                // ID 3 fills slot 3 when exactly two of IDs 0..2 are set. Example:
                                // flags 0, 2 and 3 set give slots with IDs 0, 2, 3.
                                t0_3 = 3;
                                p3 = ePoint4[ePoint4.Count - 1];
                            }
                        }
                        else if (indx == 4)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 4;
                                p1 = ePoint5[ePoint5.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 4;
                                p2 = ePoint5[ePoint5.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 4;
                                p3 = ePoint5[ePoint5.Count - 1];
                            }
                        }
                        else if (indx == 5)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 5;
                                p1 = ePoint6[ePoint6.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 5;
                                p2 = ePoint6[ePoint6.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 5;
                                p3 = ePoint6[ePoint6.Count - 1];
                            }
                        }
                        else if (indx == 6)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 6;
                                p1 = ePoint7[ePoint7.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 6;
                                p2 = ePoint7[ePoint7.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 6;
                                p3 = ePoint7[ePoint7.Count - 1];
                            }
                        }
                        else if (indx == 7)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 7;
                                p1 = ePoint8[ePoint8.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 7;
                                p2 = ePoint8[ePoint8.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 7;
                                p3 = ePoint8[ePoint8.Count - 1];
                            }
                        }
                        else if (indx == 8)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 8;
                                p1 = ePoint9[ePoint9.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 8;
                                p2 = ePoint9[ePoint9.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 8;
                                p3 = ePoint9[ePoint9.Count - 1];
                            }
                        }
                        else if (indx == 9)
                        {
                            // ID 9 fills slot 3 when exactly two lower flags are set. Example:
                            // flags 0, 4 and 9 give IDs 0, 4 and 9, read from ePoint1, ePoint5 and
                            // ePoint10.
                            if (arrIndx == 0)
                            {
                                t0_1 = 9;
                                p1 = ePoint10[ePoint10.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 9;
                                p2 = ePoint10[ePoint10.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 9;
                                p3 = ePoint10[ePoint10.Count - 1];
                            }
                        }
                        // A set flag at index 10 or above still reaches this increment, so it
                        // takes one of the three slots and leaves that slot's ID and point at
                        // their defaults.
                        arrIndx += 1;
                    }
                    // Ends the scan after the third set flag. If fewer than three flags are set,
                    // the loop runs to the end of the array and the missing slots stay at ID 0 and
                    // (0, 0).
                    if (arrIndx == 3)
                    {
                        break;
                    }
                }
                bufferW[1] = 0x1;
                bufferW[2] = 2;
                bufferW[3] = 0;
                // Count byte 3; the slots that follow end at byte 22.
                bufferW[4] = 3;
                // Slot 1 ID. In every case the slot order follows ID order, not the order in which
                // the contacts appeared.
                bufferW[5] = t0_1;
                bufferW[6] = 7;
                // A width that is not a power of two gives a fractional factor: 32768 / 1920 ≈
                // 17.067. So p1.X 100 gives about 1706.67, which (int) truncates to 1706 = 0x06AA.
                // This byte is 0xAA and the next is 0x06.
                bufferW[7] = (byte) ((int)(p1.X * (32768.0F / screenWidth)) & 0xFF);
                bufferW[8] = (byte) (((int)(p1.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                // With screenHeight 1080 the factor is about 30.341. p1.Y 54 gives about 1638.4,
                // which truncates to 1638 = 0x0666, so the Y bytes are 0x66 then 0x06.
                bufferW[9] = (byte) ((int)(p1.Y * (32768.0F / screenHeight)) & 0xFF);
                bufferW[10] = (byte) (((int)(p1.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
                bufferW[11] = t0_2;
                bufferW[12] = 7;
                bufferW[13] = (byte) ((int)(p2.X * (32768.0F / screenWidth)) & 0xFF);
                bufferW[14] = (byte) (((int)(p2.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                bufferW[15] = (byte) ((int)(p2.Y * (32768.0F / screenHeight)) & 0xFF);
                bufferW[16] = (byte) (((int)(p2.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
                // Slot 3 occupies bytes 17..22, six past slot 2.
                bufferW[17] = t0_3;
                bufferW[18] = 7;
                // A point beyond the right edge pushes the scaled value over 32768. With width
                // 1024, p3.X 1100 gives 35200 = 0x8980, stored as 0x80 here and 0x89 next; nothing
                // clamps it to the screen.
                bufferW[19] = (byte) ((int)(p3.X * (32768.0F / screenWidth)) & 0xFF);
                bufferW[20] = (byte) (((int)(p3.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                // Y is scaled against screenHeight, not screenWidth. A screen size that changes
                // between calls changes the factor, so the same pixel position can be sent as
                // different values.
                bufferW[21] = (byte) ((int)(p3.Y * (32768.0F / screenHeight)) & 0xFF);
                // Three-contact report ends at byte 22.
                bufferW[22] = (byte) (((int)(p3.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
            }
            else if (touchCount == 4)
            {
                // Counter for four slots. Each set flag moves it forward by one, and the value 4
                // ends the loop.
                int arrIndx = 0;
                // Fewer set flags than requested: touchCount 4 with only flags 1, 6 and 7 set. The
                // loop runs to the end of the array with arrIndx at 3, so slots 1..3 get IDs 1, 6
                // and 7, and slot 4 keeps t0_4 = 0 and p4 = (0, 0).
                for (int indx = 0; indx <= touchBoolIDFlag.GetUpperBound(0); indx++)
                {
                    // Only set flags enter the branch chain. A cleared flag costs one loop pass
                    // and nothing else.
                    if (touchBoolIDFlag[indx])
                    {
                        // ID 0 and ePoint1; the inner chain has one branch per slot 1..4.
                        if (indx == 0)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 0;
                                p1 = ePoint1[ePoint1.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 0;
                                p2 = ePoint1[ePoint1.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 0;
                                p3 = ePoint1[ePoint1.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 0;
                                // Each chosen list must be non-empty. An empty ePoint1 here makes
                                // Count - 1 equal -1, an invalid index, and the method stops
                                // before writing to the device.
                                p4 = ePoint1[ePoint1.Count - 1];
                            }
                        }
                        else if (indx == 1)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 1;
                                p1 = ePoint2[ePoint2.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 1;
                                p2 = ePoint2[ePoint2.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 1;
                                p3 = ePoint2[ePoint2.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 1;
                                p4 = ePoint2[ePoint2.Count - 1];
                            }
                        }
                        else if (indx == 2)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 2;
                                p1 = ePoint3[ePoint3.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 2;
                                p2 = ePoint3[ePoint3.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 2;
                                p3 = ePoint3[ePoint3.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 2;
                                p4 = ePoint3[ePoint3.Count - 1];
                            }
                        }
                        else if (indx == 3)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 3;
                                p1 = ePoint4[ePoint4.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 3;
                                p2 = ePoint4[ePoint4.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 3;
                                p3 = ePoint4[ePoint4.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 3;
                                p4 = ePoint4[ePoint4.Count - 1];
                            }
                        }
                        else if (indx == 4)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 4;
                                p1 = ePoint5[ePoint5.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 4;
                                p2 = ePoint5[ePoint5.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 4;
                                p3 = ePoint5[ePoint5.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                // ID 4 fills slot 4 only when IDs 0..3 are all set, because four
                                // set flags must come before arrIndx reaches 3 at index 4.
                                t0_4 = 4;
                                p4 = ePoint5[ePoint5.Count - 1];
                            }
                        }
                        else if (indx == 5)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 5;
                                p1 = ePoint6[ePoint6.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 5;
                                p2 = ePoint6[ePoint6.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 5;
                                p3 = ePoint6[ePoint6.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 5;
                                p4 = ePoint6[ePoint6.Count - 1];
                            }
                        }
                        else if (indx == 6)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 6;
                                p1 = ePoint7[ePoint7.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 6;
                                p2 = ePoint7[ePoint7.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 6;
                                p3 = ePoint7[ePoint7.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 6;
                                p4 = ePoint7[ePoint7.Count - 1];
                            }
                        }
                        else if (indx == 7)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 7;
                                p1 = ePoint8[ePoint8.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 7;
                                p2 = ePoint8[ePoint8.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 7;
                                p3 = ePoint8[ePoint8.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 7;
                                p4 = ePoint8[ePoint8.Count - 1];
                            }
                        }
                        else if (indx == 8)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 8;
                                p1 = ePoint9[ePoint9.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 8;
                                p2 = ePoint9[ePoint9.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 8;
                                p3 = ePoint9[ePoint9.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 8;
                                p4 = ePoint9[ePoint9.Count - 1];
                            }
                        }
                        else if (indx == 9)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 9;
                                p1 = ePoint10[ePoint10.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 9;
                                p2 = ePoint10[ePoint10.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 9;
                                p3 = ePoint10[ePoint10.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                // Example: flags 2, 5, 8 and 9 set. ID 9 fills slot 4 from
                                // ePoint10 after IDs 2, 5 and 8.
                                t0_4 = 9;
                                p4 = ePoint10[ePoint10.Count - 1];
                            }
                        }
                        // Counting happens after the slot is filled, so the value seen by the
                        // inner chain is the number of set flags that came before this one.
                        arrIndx += 1;
                    }
                    // Ends the scan once four slots are filled, so a fifth set flag never changes
                    // any slot.
                    if (arrIndx == 4)
                    {
                        break;
                    }
                }
                bufferW[1] = 0x1;
                bufferW[2] = 2;
                bufferW[3] = 0;
                // Count byte 4; slots run from byte 5 to byte 28.
                bufferW[4] = 4;
                // Slot 1 ID: the lowest set index, or 0 if no flag was set at all.
                bufferW[5] = t0_1;
                bufferW[6] = 7;
                // Negative input wraps instead of failing. With width 1024, p1.X -1 gives -32,
                // whose two's-complement low byte is 0xE0, so this byte is 0xE0.
                bufferW[7] = (byte) ((int)(p1.X * (32768.0F / screenWidth)) & 0xFF);
                // For the same -32, & 0xFF00 keeps 0xFF00 and the shift gives 0xFF. The stored
                // pair 0xE0, 0xFF reads back as 65504 when taken as an unsigned 16-bit value.
                bufferW[8] = (byte) (((int)(p1.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                bufferW[9] = (byte) ((int)(p1.Y * (32768.0F / screenHeight)) & 0xFF);
                bufferW[10] = (byte) (((int)(p1.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
                bufferW[11] = t0_2;
                bufferW[12] = 7;
                bufferW[13] = (byte) ((int)(p2.X * (32768.0F / screenWidth)) & 0xFF);
                bufferW[14] = (byte) (((int)(p2.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                bufferW[15] = (byte) ((int)(p2.Y * (32768.0F / screenHeight)) & 0xFF);
                bufferW[16] = (byte) (((int)(p2.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
                bufferW[17] = t0_3;
                bufferW[18] = 7;
                bufferW[19] = (byte) ((int)(p3.X * (32768.0F / screenWidth)) & 0xFF);
                bufferW[20] = (byte) (((int)(p3.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                bufferW[21] = (byte) ((int)(p3.Y * (32768.0F / screenHeight)) & 0xFF);
                bufferW[22] = (byte) (((int)(p3.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
                // Slot 4 begins at byte 23. In general the ID of slot k sits at byte 6k − 1, so
                // here 6 × 4 − 1 = 23.
                bufferW[23] = t0_4;
                bufferW[24] = 7;
                // X of slot 4 uses the same factor as the other slots. With width 1024, p4.X 37
                // gives 1184 = 0x04A0, so this byte is 0xA0.
                bufferW[25] = (byte) ((int)(p4.X * (32768.0F / screenWidth)) & 0xFF);
                // High byte for the example above: 0x04A0 & 0xFF00 = 0x0400, which shifts down to
                // 0x04.
                bufferW[26] = (byte) (((int)(p4.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                bufferW[27] = (byte) ((int)(p4.Y * (32768.0F / screenHeight)) & 0xFF);
                // Four-contact report ends at byte 28.
                bufferW[28] = (byte) (((int)(p4.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
            }
            else if (touchCount == 5)
            {
                // Counter for five slots. It is reset to 0 on every call because it is declared
                // inside this branch.
                int arrIndx = 0;
                // Extra set flags are ignored: touchCount 5 with flags 2..7 set fills slots with
                // IDs 2 to 6, and the loop ends before index 7.
                for (int indx = 0; indx <= touchBoolIDFlag.GetUpperBound(0); indx++)
                {
                    // The ten-way branch below runs only for set flags, so the cost of a pass with
                    // a cleared flag is just this test.
                    if (touchBoolIDFlag[indx])
                    {
                        // ID 0 can go to any of slots 1..5, depending on arrIndx, and always reads
                        // ePoint1.
                        if (indx == 0)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 0;
                                p1 = ePoint1[ePoint1.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 0;
                                p2 = ePoint1[ePoint1.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 0;
                                p3 = ePoint1[ePoint1.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 0;
                                p4 = ePoint1[ePoint1.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 0;
                                // Reading p5 from ePoint1 takes the newest entry only. Earlier
                                // entries in the list never reach the report.
                                p5 = ePoint1[ePoint1.Count - 1];
                            }
                        }
                        else if (indx == 1)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 1;
                                p1 = ePoint2[ePoint2.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 1;
                                p2 = ePoint2[ePoint2.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 1;
                                p3 = ePoint2[ePoint2.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 1;
                                p4 = ePoint2[ePoint2.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 1;
                                p5 = ePoint2[ePoint2.Count - 1];
                            }
                        }
                        else if (indx == 2)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 2;
                                p1 = ePoint3[ePoint3.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 2;
                                p2 = ePoint3[ePoint3.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 2;
                                p3 = ePoint3[ePoint3.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 2;
                                p4 = ePoint3[ePoint3.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 2;
                                p5 = ePoint3[ePoint3.Count - 1];
                            }
                        }
                        else if (indx == 3)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 3;
                                p1 = ePoint4[ePoint4.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 3;
                                p2 = ePoint4[ePoint4.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 3;
                                p3 = ePoint4[ePoint4.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 3;
                                p4 = ePoint4[ePoint4.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 3;
                                p5 = ePoint4[ePoint4.Count - 1];
                            }
                        }
                        else if (indx == 4)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 4;
                                p1 = ePoint5[ePoint5.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 4;
                                p2 = ePoint5[ePoint5.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 4;
                                p3 = ePoint5[ePoint5.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 4;
                                p4 = ePoint5[ePoint5.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                // ID 4 in slot 5 means IDs 0..3 were all set and filled slots 1..4
                                // first.
                                t0_5 = 4;
                                p5 = ePoint5[ePoint5.Count - 1];
                            }
                        }
                        else if (indx == 5)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 5;
                                p1 = ePoint6[ePoint6.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 5;
                                p2 = ePoint6[ePoint6.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 5;
                                p3 = ePoint6[ePoint6.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 5;
                                p4 = ePoint6[ePoint6.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 5;
                                p5 = ePoint6[ePoint6.Count - 1];
                            }
                        }
                        else if (indx == 6)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 6;
                                p1 = ePoint7[ePoint7.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 6;
                                p2 = ePoint7[ePoint7.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 6;
                                p3 = ePoint7[ePoint7.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 6;
                                p4 = ePoint7[ePoint7.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 6;
                                p5 = ePoint7[ePoint7.Count - 1];
                            }
                        }
                        else if (indx == 7)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 7;
                                p1 = ePoint8[ePoint8.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 7;
                                p2 = ePoint8[ePoint8.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 7;
                                p3 = ePoint8[ePoint8.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 7;
                                p4 = ePoint8[ePoint8.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 7;
                                p5 = ePoint8[ePoint8.Count - 1];
                            }
                        }
                        else if (indx == 8)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 8;
                                p1 = ePoint9[ePoint9.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 8;
                                p2 = ePoint9[ePoint9.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 8;
                                p3 = ePoint9[ePoint9.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 8;
                                p4 = ePoint9[ePoint9.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 8;
                                p5 = ePoint9[ePoint9.Count - 1];
                            }
                        }
                        else if (indx == 9)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 9;
                                p1 = ePoint10[ePoint10.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 9;
                                p2 = ePoint10[ePoint10.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 9;
                                p3 = ePoint10[ePoint10.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 9;
                                p4 = ePoint10[ePoint10.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 9;
                                // ID 9 fills slot 5 when exactly four lower flags are set, for
                                // example 1, 3, 5 and 7, giving IDs 1, 3, 5, 7, 9.
                                p5 = ePoint10[ePoint10.Count - 1];
                            }
                        }
                        // A set flag at index 10 or above counts here too, leaving its slot at ID
                        // 0 and (0, 0) while still taking up one of the five.
                        arrIndx += 1;
                    }
                    // Stops after the fifth slot. With fewer than five set flags the loop ends at
                    // the array's upper bound, and the remaining slots keep their defaults.
                    if (arrIndx == 5)
                    {
                        break;
                    }
                }
                bufferW[1] = 0x1;
                bufferW[2] = 2;
                bufferW[3] = 0;
                // Count byte 5; slots end at byte 34.
                bufferW[4] = 5;
                bufferW[5] = t0_1;
                bufferW[6] = 7;
                // With screenWidth 4096 the factor is exactly 8, so p1.X 4095 gives 32760 =
                // 0x7FF8. This byte is 0xF8 and the next is 0x7F, just under the 0x8000 that X =
                // 4096 would give.
                bufferW[7] = (byte) ((int)(p1.X * (32768.0F / screenWidth)) & 0xFF);
                bufferW[8] = (byte) (((int)(p1.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                // With screenHeight 512 the factor is exactly 64, so p1.Y 100 gives 6400 = 0x1900.
                // This byte is 0x00 and the next is 0x19.
                bufferW[9] = (byte) ((int)(p1.Y * (32768.0F / screenHeight)) & 0xFF);
                bufferW[10] = (byte) (((int)(p1.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
                bufferW[11] = t0_2;
                bufferW[12] = 7;
                bufferW[13] = (byte) ((int)(p2.X * (32768.0F / screenWidth)) & 0xFF);
                bufferW[14] = (byte) (((int)(p2.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                bufferW[15] = (byte) ((int)(p2.Y * (32768.0F / screenHeight)) & 0xFF);
                bufferW[16] = (byte) (((int)(p2.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
                bufferW[17] = t0_3;
                bufferW[18] = 7;
                bufferW[19] = (byte) ((int)(p3.X * (32768.0F / screenWidth)) & 0xFF);
                bufferW[20] = (byte) (((int)(p3.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                bufferW[21] = (byte) ((int)(p3.Y * (32768.0F / screenHeight)) & 0xFF);
                bufferW[22] = (byte) (((int)(p3.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
                bufferW[23] = t0_4;
                bufferW[24] = 7;
                bufferW[25] = (byte) ((int)(p4.X * (32768.0F / screenWidth)) & 0xFF);
                bufferW[26] = (byte) (((int)(p4.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                bufferW[27] = (byte) ((int)(p4.Y * (32768.0F / screenHeight)) & 0xFF);
                bufferW[28] = (byte) (((int)(p4.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
                // Slot 5 ID at byte 29, which is 6 × 5 − 1.
                bufferW[29] = t0_5;
                bufferW[30] = 7;
                // Every slot computes its own X from scratch; no slot depends on another slot's
                // bytes, so slots can be checked one at a time.
                bufferW[31] = (byte) ((int)(p5.X * (32768.0F / screenWidth)) & 0xFF);
                // High X byte of slot 5. Values from 0x10000 upward lose their top bits in the
                // 0xFF00 mask, so 65536 would be stored as 0x00 here.
                bufferW[32] = (byte) (((int)(p5.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                bufferW[33] = (byte) ((int)(p5.Y * (32768.0F / screenHeight)) & 0xFF);
                // Five-contact report ends at byte 34.
                bufferW[34] = (byte) (((int)(p5.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
            }
            else if (touchCount == 6)
            {
                // Counter for six slots, reset on every call.
                int arrIndx = 0;
                // Example with flags 0..5 set: slot k gets ID k − 1, so IDs 0 to 5 fill slots 1 to
                // 6 in order.
                for (int indx = 0; indx <= touchBoolIDFlag.GetUpperBound(0); indx++)
                {
                    // Cleared flags are skipped without touching arrIndx, so set IDs such as 0, 2,
                    // 4, 6, 8, 9 still pack into slots 1..6 with no gaps.
                    if (touchBoolIDFlag[indx])
                    {
                        // ID 0 reads ePoint1; six inner branches select slots 1 to 6.
                        if (indx == 0)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 0;
                                p1 = ePoint1[ePoint1.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 0;
                                p2 = ePoint1[ePoint1.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 0;
                                p3 = ePoint1[ePoint1.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 0;
                                p4 = ePoint1[ePoint1.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 0;
                                p5 = ePoint1[ePoint1.Count - 1];
                            }
                            else if (arrIndx == 5)
                            {
                                t0_6 = 0;
                                // p6 is filled from ePoint1 only if arrIndx is 5 when index 0 is
                                // scanned, the same counter rule as every other pair of ID and
                                // slot.
                                p6 = ePoint1[ePoint1.Count - 1];
                            }
                        }
                        else if (indx == 1)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 1;
                                p1 = ePoint2[ePoint2.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 1;
                                p2 = ePoint2[ePoint2.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 1;
                                p3 = ePoint2[ePoint2.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 1;
                                p4 = ePoint2[ePoint2.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 1;
                                p5 = ePoint2[ePoint2.Count - 1];
                            }
                            else if (arrIndx == 5)
                            {
                                t0_6 = 1;
                                p6 = ePoint2[ePoint2.Count - 1];
                            }
                        }
                        else if (indx == 2)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 2;
                                p1 = ePoint3[ePoint3.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 2;
                                p2 = ePoint3[ePoint3.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 2;
                                p3 = ePoint3[ePoint3.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 2;
                                p4 = ePoint3[ePoint3.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 2;
                                p5 = ePoint3[ePoint3.Count - 1];
                            }
                            else if (arrIndx == 5)
                            {
                                t0_6 = 2;
                                p6 = ePoint3[ePoint3.Count - 1];
                            }
                        }
                        else if (indx == 3)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 3;
                                p1 = ePoint4[ePoint4.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 3;
                                p2 = ePoint4[ePoint4.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 3;
                                p3 = ePoint4[ePoint4.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 3;
                                p4 = ePoint4[ePoint4.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 3;
                                p5 = ePoint4[ePoint4.Count - 1];
                            }
                            else if (arrIndx == 5)
                            {
                                t0_6 = 3;
                                p6 = ePoint4[ePoint4.Count - 1];
                            }
                        }
                        else if (indx == 4)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 4;
                                p1 = ePoint5[ePoint5.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 4;
                                p2 = ePoint5[ePoint5.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 4;
                                p3 = ePoint5[ePoint5.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 4;
                                p4 = ePoint5[ePoint5.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 4;
                                p5 = ePoint5[ePoint5.Count - 1];
                            }
                            else if (arrIndx == 5)
                            {
                                t0_6 = 4;
                                // ID 4 in slot 6 would need five set flags before index 4, and
                                // only indices 0..3 come before it, so this pairing of ID and slot
                                // can only be reached when arrIndx already exceeds the number of
                                // lower indices.
                                p6 = ePoint5[ePoint5.Count - 1];
                            }
                        }
                        else if (indx == 5)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 5;
                                p1 = ePoint6[ePoint6.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 5;
                                p2 = ePoint6[ePoint6.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 5;
                                p3 = ePoint6[ePoint6.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 5;
                                p4 = ePoint6[ePoint6.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 5;
                                p5 = ePoint6[ePoint6.Count - 1];
                            }
                            else if (arrIndx == 5)
                            {
                                t0_6 = 5;
                                p6 = ePoint6[ePoint6.Count - 1];
                            }
                        }
                        else if (indx == 6)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 6;
                                p1 = ePoint7[ePoint7.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 6;
                                p2 = ePoint7[ePoint7.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 6;
                                p3 = ePoint7[ePoint7.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 6;
                                p4 = ePoint7[ePoint7.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 6;
                                p5 = ePoint7[ePoint7.Count - 1];
                            }
                            else if (arrIndx == 5)
                            {
                                t0_6 = 6;
                                p6 = ePoint7[ePoint7.Count - 1];
                            }
                        }
                        else if (indx == 7)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 7;
                                p1 = ePoint8[ePoint8.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 7;
                                p2 = ePoint8[ePoint8.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 7;
                                p3 = ePoint8[ePoint8.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 7;
                                p4 = ePoint8[ePoint8.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 7;
                                p5 = ePoint8[ePoint8.Count - 1];
                            }
                            else if (arrIndx == 5)
                            {
                                t0_6 = 7;
                                p6 = ePoint8[ePoint8.Count - 1];
                            }
                        }
                        else if (indx == 8)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 8;
                                p1 = ePoint9[ePoint9.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 8;
                                p2 = ePoint9[ePoint9.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 8;
                                p3 = ePoint9[ePoint9.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 8;
                                p4 = ePoint9[ePoint9.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 8;
                                p5 = ePoint9[ePoint9.Count - 1];
                            }
                            else if (arrIndx == 5)
                            {
                                t0_6 = 8;
                                p6 = ePoint9[ePoint9.Count - 1];
                            }
                        }
                        else if (indx == 9)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 9;
                                p1 = ePoint10[ePoint10.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 9;
                                p2 = ePoint10[ePoint10.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 9;
                                p3 = ePoint10[ePoint10.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 9;
                                p4 = ePoint10[ePoint10.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 9;
                                p5 = ePoint10[ePoint10.Count - 1];
                            }
                            else if (arrIndx == 5)
                            {
                                // ID 9 fills slot 6 when exactly five lower flags are set, for
                                // example 0, 2, 4, 6 and 8.
                                t0_6 = 9;
                                p6 = ePoint10[ePoint10.Count - 1];
                            }
                        }
                        // After this increment arrIndx equals the number of set flags seen so far,
                        // capped at 6 by the test below.
                        arrIndx += 1;
                    }
                    // Ends the scan once six slots are filled. A seventh set flag, if present, is
                    // never read.
                    if (arrIndx == 6)
                    {
                        break;
                    }
                }
                bufferW[1] = 0x1;
                bufferW[2] = 2;
                bufferW[3] = 0;
                // Count byte 6; slots end at byte 40.
                bufferW[4] = 6;
                bufferW[5] = t0_1;
                bufferW[6] = 7;
                // A point exactly on the right edge gives the top of the range: with X equal to
                // screenWidth the value is 32768 = 0x8000, so this byte is 0x00 and the next is
                // 0x80.
                bufferW[7] = (byte) ((int)(p1.X * (32768.0F / screenWidth)) & 0xFF);
                bufferW[8] = (byte) (((int)(p1.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                // With screenHeight 512 (factor 64), p1.Y 511 gives 32704 = 0x7FC0, stored as 0xC0
                // here and 0x7F next.
                bufferW[9] = (byte) ((int)(p1.Y * (32768.0F / screenHeight)) & 0xFF);
                bufferW[10] = (byte) (((int)(p1.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
                bufferW[11] = t0_2;
                bufferW[12] = 7;
                bufferW[13] = (byte) ((int)(p2.X * (32768.0F / screenWidth)) & 0xFF);
                bufferW[14] = (byte) (((int)(p2.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                bufferW[15] = (byte) ((int)(p2.Y * (32768.0F / screenHeight)) & 0xFF);
                bufferW[16] = (byte) (((int)(p2.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
                bufferW[17] = t0_3;
                bufferW[18] = 7;
                bufferW[19] = (byte) ((int)(p3.X * (32768.0F / screenWidth)) & 0xFF);
                bufferW[20] = (byte) (((int)(p3.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                bufferW[21] = (byte) ((int)(p3.Y * (32768.0F / screenHeight)) & 0xFF);
                bufferW[22] = (byte) (((int)(p3.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
                bufferW[23] = t0_4;
                bufferW[24] = 7;
                bufferW[25] = (byte) ((int)(p4.X * (32768.0F / screenWidth)) & 0xFF);
                bufferW[26] = (byte) (((int)(p4.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                bufferW[27] = (byte) ((int)(p4.Y * (32768.0F / screenHeight)) & 0xFF);
                bufferW[28] = (byte) (((int)(p4.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
                bufferW[29] = t0_5;
                bufferW[30] = 7;
                bufferW[31] = (byte) ((int)(p5.X * (32768.0F / screenWidth)) & 0xFF);
                bufferW[32] = (byte) (((int)(p5.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                bufferW[33] = (byte) ((int)(p5.Y * (32768.0F / screenHeight)) & 0xFF);
                bufferW[34] = (byte) (((int)(p5.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
                // Slot 6 ID at byte 35, which is 6 × 6 − 1.
                bufferW[35] = t0_6;
                bufferW[36] = 7;
                // Slot 6 X, scaled with the same width factor as slots 1 to 5.
                bufferW[37] = (byte) ((int)(p6.X * (32768.0F / screenWidth)) & 0xFF);
                bufferW[38] = (byte) (((int)(p6.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                // Slot 6 Y low byte; the Y pair occupies bytes 39 and 40.
                bufferW[39] = (byte) ((int)(p6.Y * (32768.0F / screenHeight)) & 0xFF);
                // Six-contact report ends at byte 40.
                bufferW[40] = (byte) (((int)(p6.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
            }
            else if (touchCount == 7)
            {
                // Counter for seven slots.
                int arrIndx = 0;
                // Example with flags 0, 2, 3, 5, 6, 8 and 9 set: slots 1 to 7 get those IDs in
                // that order, each read from the list one number above it.
                for (int indx = 0; indx <= touchBoolIDFlag.GetUpperBound(0); indx++)
                {
                    // A cleared flag changes nothing; the slot order depends only on which flags
                    // are set.
                    if (touchBoolIDFlag[indx])
                    {
                        if (indx == 0)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 0;
                                p1 = ePoint1[ePoint1.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 0;
                                p2 = ePoint1[ePoint1.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 0;
                                p3 = ePoint1[ePoint1.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 0;
                                p4 = ePoint1[ePoint1.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 0;
                                p5 = ePoint1[ePoint1.Count - 1];
                            }
                            else if (arrIndx == 5)
                            {
                                t0_6 = 0;
                                p6 = ePoint1[ePoint1.Count - 1];
                            }
                            else if (arrIndx == 6)
                            {
                                t0_7 = 0;
                                // Slot 7 from ePoint1 follows the same rule: the slot is chosen
                                // only by how many set flags came before index 0.
                                p7 = ePoint1[ePoint1.Count - 1];
                            }
                        }
                        else if (indx == 1)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 1;
                                p1 = ePoint2[ePoint2.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 1;
                                p2 = ePoint2[ePoint2.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 1;
                                p3 = ePoint2[ePoint2.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 1;
                                p4 = ePoint2[ePoint2.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 1;
                                p5 = ePoint2[ePoint2.Count - 1];
                            }
                            else if (arrIndx == 5)
                            {
                                t0_6 = 1;
                                p6 = ePoint2[ePoint2.Count - 1];
                            }
                            else if (arrIndx == 6)
                            {
                                t0_7 = 1;
                                p7 = ePoint2[ePoint2.Count - 1];
                            }
                        }
                        else if (indx == 2)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 2;
                                p1 = ePoint3[ePoint3.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 2;
                                p2 = ePoint3[ePoint3.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 2;
                                p3 = ePoint3[ePoint3.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 2;
                                p4 = ePoint3[ePoint3.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 2;
                                p5 = ePoint3[ePoint3.Count - 1];
                            }
                            else if (arrIndx == 5)
                            {
                                t0_6 = 2;
                                p6 = ePoint3[ePoint3.Count - 1];
                            }
                            else if (arrIndx == 6)
                            {
                                t0_7 = 2;
                                p7 = ePoint3[ePoint3.Count - 1];
                            }
                        }
                        else if (indx == 3)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 3;
                                p1 = ePoint4[ePoint4.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 3;
                                p2 = ePoint4[ePoint4.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 3;
                                p3 = ePoint4[ePoint4.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 3;
                                p4 = ePoint4[ePoint4.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 3;
                                p5 = ePoint4[ePoint4.Count - 1];
                            }
                            else if (arrIndx == 5)
                            {
                                t0_6 = 3;
                                p6 = ePoint4[ePoint4.Count - 1];
                            }
                            else if (arrIndx == 6)
                            {
                                t0_7 = 3;
                                p7 = ePoint4[ePoint4.Count - 1];
                            }
                        }
                        else if (indx == 4)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 4;
                                p1 = ePoint5[ePoint5.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 4;
                                p2 = ePoint5[ePoint5.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 4;
                                p3 = ePoint5[ePoint5.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 4;
                                p4 = ePoint5[ePoint5.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 4;
                                p5 = ePoint5[ePoint5.Count - 1];
                            }
                            else if (arrIndx == 5)
                            {
                                t0_6 = 4;
                                p6 = ePoint5[ePoint5.Count - 1];
                            }
                            else if (arrIndx == 6)
                            {
                                t0_7 = 4;
                                p7 = ePoint5[ePoint5.Count - 1];
                            }
                        }
                        else if (indx == 5)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 5;
                                p1 = ePoint6[ePoint6.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 5;
                                p2 = ePoint6[ePoint6.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 5;
                                p3 = ePoint6[ePoint6.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 5;
                                p4 = ePoint6[ePoint6.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 5;
                                p5 = ePoint6[ePoint6.Count - 1];
                            }
                            else if (arrIndx == 5)
                            {
                                t0_6 = 5;
                                p6 = ePoint6[ePoint6.Count - 1];
                            }
                            else if (arrIndx == 6)
                            {
                                // ID 5 goes to slot 7 only when arrIndx is already 6 at index 5.
                                // The counter, not the ID, decides the slot.
                                t0_7 = 5;
                                p7 = ePoint6[ePoint6.Count - 1];
                            }
                        }
                        else if (indx == 6)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 6;
                                p1 = ePoint7[ePoint7.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 6;
                                p2 = ePoint7[ePoint7.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 6;
                                p3 = ePoint7[ePoint7.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 6;
                                p4 = ePoint7[ePoint7.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 6;
                                p5 = ePoint7[ePoint7.Count - 1];
                            }
                            else if (arrIndx == 5)
                            {
                                t0_6 = 6;
                                p6 = ePoint7[ePoint7.Count - 1];
                            }
                            else if (arrIndx == 6)
                            {
                                t0_7 = 6;
                                p7 = ePoint7[ePoint7.Count - 1];
                            }
                        }
                        else if (indx == 7)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 7;
                                p1 = ePoint8[ePoint8.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 7;
                                p2 = ePoint8[ePoint8.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 7;
                                p3 = ePoint8[ePoint8.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 7;
                                p4 = ePoint8[ePoint8.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 7;
                                p5 = ePoint8[ePoint8.Count - 1];
                            }
                            else if (arrIndx == 5)
                            {
                                t0_6 = 7;
                                p6 = ePoint8[ePoint8.Count - 1];
                            }
                            else if (arrIndx == 6)
                            {
                                t0_7 = 7;
                                p7 = ePoint8[ePoint8.Count - 1];
                            }
                        }
                        else if (indx == 8)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 8;
                                p1 = ePoint9[ePoint9.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 8;
                                p2 = ePoint9[ePoint9.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 8;
                                p3 = ePoint9[ePoint9.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 8;
                                p4 = ePoint9[ePoint9.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 8;
                                p5 = ePoint9[ePoint9.Count - 1];
                            }
                            else if (arrIndx == 5)
                            {
                                t0_6 = 8;
                                p6 = ePoint9[ePoint9.Count - 1];
                            }
                            else if (arrIndx == 6)
                            {
                                t0_7 = 8;
                                p7 = ePoint9[ePoint9.Count - 1];
                            }
                        }
                        else if (indx == 9)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 9;
                                p1 = ePoint10[ePoint10.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 9;
                                p2 = ePoint10[ePoint10.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 9;
                                p3 = ePoint10[ePoint10.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 9;
                                p4 = ePoint10[ePoint10.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 9;
                                p5 = ePoint10[ePoint10.Count - 1];
                            }
                            else if (arrIndx == 5)
                            {
                                t0_6 = 9;
                                p6 = ePoint10[ePoint10.Count - 1];
                            }
                            else if (arrIndx == 6)
                            {
                                t0_7 = 9;
                                // ID 9 fills slot 7 when exactly six lower flags are set, for
                                // example 0..5, giving IDs 0 to 5 and then 9.
                                p7 = ePoint10[ePoint10.Count - 1];
                            }
                        }
                        // Counts every set flag, including one at index 10 or above that has no
                        // list; that slot stays at ID 0 and (0, 0).
                        arrIndx += 1;
                    }
                    // Ends the scan after seven slots. If only six flags are set, slot 7 keeps
                    // t0_7 = 0 and p7 = (0, 0).
                    if (arrIndx == 7)
                    {
                        break;
                    }
                }
                bufferW[1] = 0x1;
                bufferW[2] = 2;
                bufferW[3] = 0;
                // Count byte 7; slots end at byte 46.
                bufferW[4] = 7;
                bufferW[5] = t0_1;
                bufferW[6] = 7;
                bufferW[7] = (byte) ((int)(p1.X * (32768.0F / screenWidth)) & 0xFF);
                bufferW[8] = (byte) (((int)(p1.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                bufferW[9] = (byte) ((int)(p1.Y * (32768.0F / screenHeight)) & 0xFF);
                bufferW[10] = (byte) (((int)(p1.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
                bufferW[11] = t0_2;
                bufferW[12] = 7;
                bufferW[13] = (byte) ((int)(p2.X * (32768.0F / screenWidth)) & 0xFF);
                bufferW[14] = (byte) (((int)(p2.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                bufferW[15] = (byte) ((int)(p2.Y * (32768.0F / screenHeight)) & 0xFF);
                bufferW[16] = (byte) (((int)(p2.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
                bufferW[17] = t0_3;
                bufferW[18] = 7;
                bufferW[19] = (byte) ((int)(p3.X * (32768.0F / screenWidth)) & 0xFF);
                bufferW[20] = (byte) (((int)(p3.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                bufferW[21] = (byte) ((int)(p3.Y * (32768.0F / screenHeight)) & 0xFF);
                bufferW[22] = (byte) (((int)(p3.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
                bufferW[23] = t0_4;
                bufferW[24] = 7;
                bufferW[25] = (byte) ((int)(p4.X * (32768.0F / screenWidth)) & 0xFF);
                bufferW[26] = (byte) (((int)(p4.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                bufferW[27] = (byte) ((int)(p4.Y * (32768.0F / screenHeight)) & 0xFF);
                bufferW[28] = (byte) (((int)(p4.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
                bufferW[29] = t0_5;
                bufferW[30] = 7;
                bufferW[31] = (byte) ((int)(p5.X * (32768.0F / screenWidth)) & 0xFF);
                bufferW[32] = (byte) (((int)(p5.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                bufferW[33] = (byte) ((int)(p5.Y * (32768.0F / screenHeight)) & 0xFF);
                bufferW[34] = (byte) (((int)(p5.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
                bufferW[35] = t0_6;
                bufferW[36] = 7;
                bufferW[37] = (byte) ((int)(p6.X * (32768.0F / screenWidth)) & 0xFF);
                bufferW[38] = (byte) (((int)(p6.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                bufferW[39] = (byte) ((int)(p6.Y * (32768.0F / screenHeight)) & 0xFF);
                bufferW[40] = (byte) (((int)(p6.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
                // Slot 7 ID at byte 41, which is 6 × 7 − 1.
                bufferW[41] = t0_7;
                bufferW[42] = 7;
                // Far past the edge the value wraps to zero: with width 1024, p7.X 2048 gives
                // 65536 = 0x10000, so both X bytes become 0x00, the same as X 0.
                bufferW[43] = (byte) ((int)(p7.X * (32768.0F / screenWidth)) & 0xFF);
                // High X byte of slot 7; for 65536 the 0xFF00 mask leaves 0, as described above.
                bufferW[44] = (byte) (((int)(p7.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                bufferW[45] = (byte) ((int)(p7.Y * (32768.0F / screenHeight)) & 0xFF);
                // Seven-contact report ends at byte 46.
                bufferW[46] = (byte) (((int)(p7.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
            }
            else if (touchCount == 8)
            {
                // Counter for eight slots.
                int arrIndx = 0;
                // Example with all ten flags set and touchCount 8: IDs 0 to 7 fill the slots, and
                // flags 8 and 9 are never read because the loop ends at arrIndx 8.
                for (int indx = 0; indx <= touchBoolIDFlag.GetUpperBound(0); indx++)
                {
                    // Only set flags reach the branch chain; cleared ones cost one pass each.
                    if (touchBoolIDFlag[indx])
                    {
                        if (indx == 0)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 0;
                                p1 = ePoint1[ePoint1.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 0;
                                p2 = ePoint1[ePoint1.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 0;
                                p3 = ePoint1[ePoint1.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 0;
                                p4 = ePoint1[ePoint1.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 0;
                                p5 = ePoint1[ePoint1.Count - 1];
                            }
                            else if (arrIndx == 5)
                            {
                                t0_6 = 0;
                                p6 = ePoint1[ePoint1.Count - 1];
                            }
                            else if (arrIndx == 6)
                            {
                                t0_7 = 0;
                                p7 = ePoint1[ePoint1.Count - 1];
                            }
                            else if (arrIndx == 7)
                            {
                                t0_8 = 0;
                                // Slot 8 from ePoint1, chosen by the counter as in the other
                                // cases.
                                p8 = ePoint1[ePoint1.Count - 1];
                            }
                        }
                        else if (indx == 1)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 1;
                                p1 = ePoint2[ePoint2.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 1;
                                p2 = ePoint2[ePoint2.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 1;
                                p3 = ePoint2[ePoint2.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 1;
                                p4 = ePoint2[ePoint2.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 1;
                                p5 = ePoint2[ePoint2.Count - 1];
                            }
                            else if (arrIndx == 5)
                            {
                                t0_6 = 1;
                                p6 = ePoint2[ePoint2.Count - 1];
                            }
                            else if (arrIndx == 6)
                            {
                                t0_7 = 1;
                                p7 = ePoint2[ePoint2.Count - 1];
                            }
                            else if (arrIndx == 7)
                            {
                                t0_8 = 1;
                                p8 = ePoint2[ePoint2.Count - 1];
                            }
                        }
                        else if (indx == 2)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 2;
                                p1 = ePoint3[ePoint3.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 2;
                                p2 = ePoint3[ePoint3.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 2;
                                p3 = ePoint3[ePoint3.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 2;
                                p4 = ePoint3[ePoint3.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 2;
                                p5 = ePoint3[ePoint3.Count - 1];
                            }
                            else if (arrIndx == 5)
                            {
                                t0_6 = 2;
                                p6 = ePoint3[ePoint3.Count - 1];
                            }
                            else if (arrIndx == 6)
                            {
                                t0_7 = 2;
                                p7 = ePoint3[ePoint3.Count - 1];
                            }
                            else if (arrIndx == 7)
                            {
                                t0_8 = 2;
                                p8 = ePoint3[ePoint3.Count - 1];
                            }
                        }
                        else if (indx == 3)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 3;
                                p1 = ePoint4[ePoint4.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 3;
                                p2 = ePoint4[ePoint4.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 3;
                                p3 = ePoint4[ePoint4.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 3;
                                p4 = ePoint4[ePoint4.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 3;
                                p5 = ePoint4[ePoint4.Count - 1];
                            }
                            else if (arrIndx == 5)
                            {
                                t0_6 = 3;
                                p6 = ePoint4[ePoint4.Count - 1];
                            }
                            else if (arrIndx == 6)
                            {
                                t0_7 = 3;
                                p7 = ePoint4[ePoint4.Count - 1];
                            }
                            else if (arrIndx == 7)
                            {
                                t0_8 = 3;
                                p8 = ePoint4[ePoint4.Count - 1];
                            }
                        }
                        else if (indx == 4)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 4;
                                p1 = ePoint5[ePoint5.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 4;
                                p2 = ePoint5[ePoint5.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 4;
                                p3 = ePoint5[ePoint5.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 4;
                                p4 = ePoint5[ePoint5.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 4;
                                p5 = ePoint5[ePoint5.Count - 1];
                            }
                            else if (arrIndx == 5)
                            {
                                t0_6 = 4;
                                p6 = ePoint5[ePoint5.Count - 1];
                            }
                            else if (arrIndx == 6)
                            {
                                t0_7 = 4;
                                p7 = ePoint5[ePoint5.Count - 1];
                            }
                            else if (arrIndx == 7)
                            {
                                t0_8 = 4;
                                p8 = ePoint5[ePoint5.Count - 1];
                            }
                        }
                        else if (indx == 5)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 5;
                                p1 = ePoint6[ePoint6.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 5;
                                p2 = ePoint6[ePoint6.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 5;
                                p3 = ePoint6[ePoint6.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 5;
                                p4 = ePoint6[ePoint6.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 5;
                                p5 = ePoint6[ePoint6.Count - 1];
                            }
                            else if (arrIndx == 5)
                            {
                                t0_6 = 5;
                                p6 = ePoint6[ePoint6.Count - 1];
                            }
                            else if (arrIndx == 6)
                            {
                                t0_7 = 5;
                                p7 = ePoint6[ePoint6.Count - 1];
                            }
                            else if (arrIndx == 7)
                            {
                                t0_8 = 5;
                                p8 = ePoint6[ePoint6.Count - 1];
                            }
                        }
                        else if (indx == 6)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 6;
                                p1 = ePoint7[ePoint7.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 6;
                                p2 = ePoint7[ePoint7.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 6;
                                p3 = ePoint7[ePoint7.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 6;
                                p4 = ePoint7[ePoint7.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 6;
                                p5 = ePoint7[ePoint7.Count - 1];
                            }
                            else if (arrIndx == 5)
                            {
                                t0_6 = 6;
                                p6 = ePoint7[ePoint7.Count - 1];
                            }
                            else if (arrIndx == 6)
                            {
                                t0_7 = 6;
                                p7 = ePoint7[ePoint7.Count - 1];
                            }
                            else if (arrIndx == 7)
                            {
                                t0_8 = 6;
                                p8 = ePoint7[ePoint7.Count - 1];
                            }
                        }
                        else if (indx == 7)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 7;
                                p1 = ePoint8[ePoint8.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 7;
                                p2 = ePoint8[ePoint8.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 7;
                                p3 = ePoint8[ePoint8.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 7;
                                p4 = ePoint8[ePoint8.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 7;
                                p5 = ePoint8[ePoint8.Count - 1];
                            }
                            else if (arrIndx == 5)
                            {
                                t0_6 = 7;
                                p6 = ePoint8[ePoint8.Count - 1];
                            }
                            else if (arrIndx == 6)
                            {
                                t0_7 = 7;
                                p7 = ePoint8[ePoint8.Count - 1];
                            }
                            else if (arrIndx == 7)
                            {
                                t0_8 = 7;
                                p8 = ePoint8[ePoint8.Count - 1];
                            }
                        }
                        else if (indx == 8)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 8;
                                p1 = ePoint9[ePoint9.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 8;
                                p2 = ePoint9[ePoint9.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 8;
                                p3 = ePoint9[ePoint9.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 8;
                                p4 = ePoint9[ePoint9.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 8;
                                p5 = ePoint9[ePoint9.Count - 1];
                            }
                            else if (arrIndx == 5)
                            {
                                t0_6 = 8;
                                p6 = ePoint9[ePoint9.Count - 1];
                            }
                            else if (arrIndx == 6)
                            {
                                t0_7 = 8;
                                p7 = ePoint9[ePoint9.Count - 1];
                            }
                            else if (arrIndx == 7)
                            {
                                t0_8 = 8;
                                p8 = ePoint9[ePoint9.Count - 1];
                            }
                        }
                        else if (indx == 9)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 9;
                                p1 = ePoint10[ePoint10.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 9;
                                p2 = ePoint10[ePoint10.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 9;
                                p3 = ePoint10[ePoint10.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 9;
                                p4 = ePoint10[ePoint10.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 9;
                                p5 = ePoint10[ePoint10.Count - 1];
                            }
                            else if (arrIndx == 5)
                            {
                                t0_6 = 9;
                                p6 = ePoint10[ePoint10.Count - 1];
                            }
                            else if (arrIndx == 6)
                            {
                                t0_7 = 9;
                                p7 = ePoint10[ePoint10.Count - 1];
                            }
                            else if (arrIndx == 7)
                            {
                                // ID 9 fills slot 8 when exactly seven lower flags are set, for
                                // example 0..6.
                                t0_8 = 9;
                                p8 = ePoint10[ePoint10.Count - 1];
                            }
                        }
                        // The increment happens for every set flag, whether or not its index
                        // matched a branch.
                        arrIndx += 1;
                    }
                    // Ends the scan after eight slots; any further set flags leave the report
                    // unchanged.
                    if (arrIndx == 8)
                    {
                        break;
                    }
                }
                bufferW[1] = 0x1;
                bufferW[2] = 2;
                bufferW[3] = 0;
                // Count byte 8; slots end at byte 52.
                bufferW[4] = 8;
                bufferW[5] = t0_1;
                bufferW[6] = 7;
                bufferW[7] = (byte) ((int)(p1.X * (32768.0F / screenWidth)) & 0xFF);
                bufferW[8] = (byte) (((int)(p1.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                bufferW[9] = (byte) ((int)(p1.Y * (32768.0F / screenHeight)) & 0xFF);
                bufferW[10] = (byte) (((int)(p1.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
                bufferW[11] = t0_2;
                bufferW[12] = 7;
                bufferW[13] = (byte) ((int)(p2.X * (32768.0F / screenWidth)) & 0xFF);
                bufferW[14] = (byte) (((int)(p2.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                bufferW[15] = (byte) ((int)(p2.Y * (32768.0F / screenHeight)) & 0xFF);
                bufferW[16] = (byte) (((int)(p2.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
                bufferW[17] = t0_3;
                bufferW[18] = 7;
                bufferW[19] = (byte) ((int)(p3.X * (32768.0F / screenWidth)) & 0xFF);
                bufferW[20] = (byte) (((int)(p3.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                bufferW[21] = (byte) ((int)(p3.Y * (32768.0F / screenHeight)) & 0xFF);
                bufferW[22] = (byte) (((int)(p3.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
                bufferW[23] = t0_4;
                bufferW[24] = 7;
                bufferW[25] = (byte) ((int)(p4.X * (32768.0F / screenWidth)) & 0xFF);
                bufferW[26] = (byte) (((int)(p4.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                bufferW[27] = (byte) ((int)(p4.Y * (32768.0F / screenHeight)) & 0xFF);
                bufferW[28] = (byte) (((int)(p4.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
                bufferW[29] = t0_5;
                bufferW[30] = 7;
                bufferW[31] = (byte) ((int)(p5.X * (32768.0F / screenWidth)) & 0xFF);
                bufferW[32] = (byte) (((int)(p5.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                bufferW[33] = (byte) ((int)(p5.Y * (32768.0F / screenHeight)) & 0xFF);
                bufferW[34] = (byte) (((int)(p5.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
                bufferW[35] = t0_6;
                bufferW[36] = 7;
                bufferW[37] = (byte) ((int)(p6.X * (32768.0F / screenWidth)) & 0xFF);
                bufferW[38] = (byte) (((int)(p6.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                bufferW[39] = (byte) ((int)(p6.Y * (32768.0F / screenHeight)) & 0xFF);
                bufferW[40] = (byte) (((int)(p6.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
                bufferW[41] = t0_7;
                bufferW[42] = 7;
                bufferW[43] = (byte) ((int)(p7.X * (32768.0F / screenWidth)) & 0xFF);
                bufferW[44] = (byte) (((int)(p7.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                bufferW[45] = (byte) ((int)(p7.Y * (32768.0F / screenHeight)) & 0xFF);
                bufferW[46] = (byte) (((int)(p7.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
                // Slot 8 ID at byte 47, which is 6 × 8 − 1.
                bufferW[47] = t0_8;
                bufferW[48] = 7;
                // With width 1024 (factor 32), p8.X 37 gives 1184 = 0x04A0, so this byte is 0xA0
                // and the next is 0x04.
                bufferW[49] = (byte) ((int)(p8.X * (32768.0F / screenWidth)) & 0xFF);
                bufferW[50] = (byte) (((int)(p8.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                bufferW[51] = (byte) ((int)(p8.Y * (32768.0F / screenHeight)) & 0xFF);
                // Eight-contact report ends at byte 52.
                bufferW[52] = (byte) (((int)(p8.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
            }
            else if (touchCount == 9)
            {
                // Counter for nine slots.
                int arrIndx = 0;
                // Example with every flag set except 4: IDs 0, 1, 2, 3, 5, 6, 7, 8 and 9 fill
                // slots 1 to 9, so ID 5 moves into slot 5.
                for (int indx = 0; indx <= touchBoolIDFlag.GetUpperBound(0); indx++)
                {
                    // Cleared flag 4 in the example above is skipped here without using a slot.
                    if (touchBoolIDFlag[indx])
                    {
                        if (indx == 0)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 0;
                                p1 = ePoint1[ePoint1.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 0;
                                p2 = ePoint1[ePoint1.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 0;
                                p3 = ePoint1[ePoint1.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 0;
                                p4 = ePoint1[ePoint1.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 0;
                                p5 = ePoint1[ePoint1.Count - 1];
                            }
                            else if (arrIndx == 5)
                            {
                                t0_6 = 0;
                                p6 = ePoint1[ePoint1.Count - 1];
                            }
                            else if (arrIndx == 6)
                            {
                                t0_7 = 0;
                                p7 = ePoint1[ePoint1.Count - 1];
                            }
                            else if (arrIndx == 7)
                            {
                                t0_8 = 0;
                                p8 = ePoint1[ePoint1.Count - 1];
                            }
                            else if (arrIndx == 8)
                            {
                                t0_9 = 0;
                                // Slot 9 from ePoint1, the same counter-driven choice as in the
                                // other cases.
                                p9 = ePoint1[ePoint1.Count - 1];
                            }
                        }
                        else if (indx == 1)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 1;
                                p1 = ePoint2[ePoint2.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 1;
                                p2 = ePoint2[ePoint2.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 1;
                                p3 = ePoint2[ePoint2.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 1;
                                p4 = ePoint2[ePoint2.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 1;
                                p5 = ePoint2[ePoint2.Count - 1];
                            }
                            else if (arrIndx == 5)
                            {
                                t0_6 = 1;
                                p6 = ePoint2[ePoint2.Count - 1];
                            }
                            else if (arrIndx == 6)
                            {
                                t0_7 = 1;
                                p7 = ePoint2[ePoint2.Count - 1];
                            }
                            else if (arrIndx == 7)
                            {
                                t0_8 = 1;
                                p8 = ePoint2[ePoint2.Count - 1];
                            }
                            else if (arrIndx == 8)
                            {
                                t0_9 = 1;
                                p9 = ePoint2[ePoint2.Count - 1];
                            }
                        }
                        else if (indx == 2)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 2;
                                p1 = ePoint3[ePoint3.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 2;
                                p2 = ePoint3[ePoint3.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 2;
                                p3 = ePoint3[ePoint3.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 2;
                                p4 = ePoint3[ePoint3.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 2;
                                p5 = ePoint3[ePoint3.Count - 1];
                            }
                            else if (arrIndx == 5)
                            {
                                t0_6 = 2;
                                p6 = ePoint3[ePoint3.Count - 1];
                            }
                            else if (arrIndx == 6)
                            {
                                t0_7 = 2;
                                p7 = ePoint3[ePoint3.Count - 1];
                            }
                            else if (arrIndx == 7)
                            {
                                t0_8 = 2;
                                p8 = ePoint3[ePoint3.Count - 1];
                            }
                            else if (arrIndx == 8)
                            {
                                t0_9 = 2;
                                p9 = ePoint3[ePoint3.Count - 1];
                            }
                        }
                        else if (indx == 3)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 3;
                                p1 = ePoint4[ePoint4.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 3;
                                p2 = ePoint4[ePoint4.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 3;
                                p3 = ePoint4[ePoint4.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 3;
                                p4 = ePoint4[ePoint4.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 3;
                                p5 = ePoint4[ePoint4.Count - 1];
                            }
                            else if (arrIndx == 5)
                            {
                                t0_6 = 3;
                                p6 = ePoint4[ePoint4.Count - 1];
                            }
                            else if (arrIndx == 6)
                            {
                                t0_7 = 3;
                                p7 = ePoint4[ePoint4.Count - 1];
                            }
                            else if (arrIndx == 7)
                            {
                                t0_8 = 3;
                                p8 = ePoint4[ePoint4.Count - 1];
                            }
                            else if (arrIndx == 8)
                            {
                                t0_9 = 3;
                                p9 = ePoint4[ePoint4.Count - 1];
                            }
                        }
                        else if (indx == 4)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 4;
                                p1 = ePoint5[ePoint5.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 4;
                                p2 = ePoint5[ePoint5.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 4;
                                p3 = ePoint5[ePoint5.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 4;
                                p4 = ePoint5[ePoint5.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 4;
                                p5 = ePoint5[ePoint5.Count - 1];
                            }
                            else if (arrIndx == 5)
                            {
                                t0_6 = 4;
                                p6 = ePoint5[ePoint5.Count - 1];
                            }
                            else if (arrIndx == 6)
                            {
                                t0_7 = 4;
                                p7 = ePoint5[ePoint5.Count - 1];
                            }
                            else if (arrIndx == 7)
                            {
                                t0_8 = 4;
                                p8 = ePoint5[ePoint5.Count - 1];
                            }
                            else if (arrIndx == 8)
                            {
                                t0_9 = 4;
                                p9 = ePoint5[ePoint5.Count - 1];
                            }
                        }
                        else if (indx == 5)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 5;
                                p1 = ePoint6[ePoint6.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 5;
                                p2 = ePoint6[ePoint6.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 5;
                                p3 = ePoint6[ePoint6.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 5;
                                p4 = ePoint6[ePoint6.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 5;
                                p5 = ePoint6[ePoint6.Count - 1];
                            }
                            else if (arrIndx == 5)
                            {
                                t0_6 = 5;
                                p6 = ePoint6[ePoint6.Count - 1];
                            }
                            else if (arrIndx == 6)
                            {
                                t0_7 = 5;
                                p7 = ePoint6[ePoint6.Count - 1];
                            }
                            else if (arrIndx == 7)
                            {
                                t0_8 = 5;
                                p8 = ePoint6[ePoint6.Count - 1];
                            }
                            else if (arrIndx == 8)
                            {
                                t0_9 = 5;
                                p9 = ePoint6[ePoint6.Count - 1];
                            }
                        }
                        else if (indx == 6)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 6;
                                p1 = ePoint7[ePoint7.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 6;
                                p2 = ePoint7[ePoint7.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 6;
                                p3 = ePoint7[ePoint7.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 6;
                                p4 = ePoint7[ePoint7.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 6;
                                p5 = ePoint7[ePoint7.Count - 1];
                            }
                            else if (arrIndx == 5)
                            {
                                t0_6 = 6;
                                p6 = ePoint7[ePoint7.Count - 1];
                            }
                            else if (arrIndx == 6)
                            {
                                t0_7 = 6;
                                p7 = ePoint7[ePoint7.Count - 1];
                            }
                            else if (arrIndx == 7)
                            {
                                t0_8 = 6;
                                p8 = ePoint7[ePoint7.Count - 1];
                            }
                            else if (arrIndx == 8)
                            {
                                t0_9 = 6;
                                p9 = ePoint7[ePoint7.Count - 1];
                            }
                        }
                        else if (indx == 7)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 7;
                                p1 = ePoint8[ePoint8.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 7;
                                p2 = ePoint8[ePoint8.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 7;
                                p3 = ePoint8[ePoint8.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 7;
                                p4 = ePoint8[ePoint8.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 7;
                                p5 = ePoint8[ePoint8.Count - 1];
                            }
                            else if (arrIndx == 5)
                            {
                                t0_6 = 7;
                                p6 = ePoint8[ePoint8.Count - 1];
                            }
                            else if (arrIndx == 6)
                            {
                                t0_7 = 7;
                                p7 = ePoint8[ePoint8.Count - 1];
                            }
                            else if (arrIndx == 7)
                            {
                                t0_8 = 7;
                                p8 = ePoint8[ePoint8.Count - 1];
                            }
                            else if (arrIndx == 8)
                            {
                                t0_9 = 7;
                                p9 = ePoint8[ePoint8.Count - 1];
                            }
                        }
                        else if (indx == 8)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 8;
                                p1 = ePoint9[ePoint9.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 8;
                                p2 = ePoint9[ePoint9.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 8;
                                p3 = ePoint9[ePoint9.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 8;
                                p4 = ePoint9[ePoint9.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 8;
                                p5 = ePoint9[ePoint9.Count - 1];
                            }
                            else if (arrIndx == 5)
                            {
                                t0_6 = 8;
                                p6 = ePoint9[ePoint9.Count - 1];
                            }
                            else if (arrIndx == 6)
                            {
                                t0_7 = 8;
                                p7 = ePoint9[ePoint9.Count - 1];
                            }
                            else if (arrIndx == 7)
                            {
                                t0_8 = 8;
                                p8 = ePoint9[ePoint9.Count - 1];
                            }
                            else if (arrIndx == 8)
                            {
                                t0_9 = 8;
                                p9 = ePoint9[ePoint9.Count - 1];
                            }
                        }
                        else if (indx == 9)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 9;
                                p1 = ePoint10[ePoint10.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 9;
                                p2 = ePoint10[ePoint10.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 9;
                                p3 = ePoint10[ePoint10.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 9;
                                p4 = ePoint10[ePoint10.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 9;
                                p5 = ePoint10[ePoint10.Count - 1];
                            }
                            else if (arrIndx == 5)
                            {
                                t0_6 = 9;
                                p6 = ePoint10[ePoint10.Count - 1];
                            }
                            else if (arrIndx == 6)
                            {
                                t0_7 = 9;
                                p7 = ePoint10[ePoint10.Count - 1];
                            }
                            else if (arrIndx == 7)
                            {
                                t0_8 = 9;
                                p8 = ePoint10[ePoint10.Count - 1];
                            }
                            else if (arrIndx == 8)
                            {
                                // ID 9 fills slot 9 when exactly eight of IDs 0..8 are set.
                                t0_9 = 9;
                                p9 = ePoint10[ePoint10.Count - 1];
                            }
                        }
                        // With a ten-entry flag array and touchCount 9, this runs at most ten
                        // times but stops at nine through the test below.
                        arrIndx += 1;
                    }
                    // Ends the scan after nine slots. If only eight flags are set, slot 9 stays at
                    // ID 0 and (0, 0).
                    if (arrIndx == 9)
                    {
                        break;
                    }
                }
                bufferW[1] = 0x1;
                bufferW[2] = 2;
                bufferW[3] = 0;
                // Count byte 9; slots end at byte 58.
                bufferW[4] = 9;
                bufferW[5] = t0_1;
                bufferW[6] = 7;
                bufferW[7] = (byte) ((int)(p1.X * (32768.0F / screenWidth)) & 0xFF);
                bufferW[8] = (byte) (((int)(p1.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                bufferW[9] = (byte) ((int)(p1.Y * (32768.0F / screenHeight)) & 0xFF);
                bufferW[10] = (byte) (((int)(p1.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
                bufferW[11] = t0_2;
                bufferW[12] = 7;
                bufferW[13] = (byte) ((int)(p2.X * (32768.0F / screenWidth)) & 0xFF);
                bufferW[14] = (byte) (((int)(p2.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                bufferW[15] = (byte) ((int)(p2.Y * (32768.0F / screenHeight)) & 0xFF);
                bufferW[16] = (byte) (((int)(p2.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
                bufferW[17] = t0_3;
                bufferW[18] = 7;
                bufferW[19] = (byte) ((int)(p3.X * (32768.0F / screenWidth)) & 0xFF);
                bufferW[20] = (byte) (((int)(p3.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                bufferW[21] = (byte) ((int)(p3.Y * (32768.0F / screenHeight)) & 0xFF);
                bufferW[22] = (byte) (((int)(p3.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
                bufferW[23] = t0_4;
                bufferW[24] = 7;
                bufferW[25] = (byte) ((int)(p4.X * (32768.0F / screenWidth)) & 0xFF);
                bufferW[26] = (byte) (((int)(p4.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                bufferW[27] = (byte) ((int)(p4.Y * (32768.0F / screenHeight)) & 0xFF);
                bufferW[28] = (byte) (((int)(p4.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
                bufferW[29] = t0_5;
                bufferW[30] = 7;
                bufferW[31] = (byte) ((int)(p5.X * (32768.0F / screenWidth)) & 0xFF);
                bufferW[32] = (byte) (((int)(p5.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                bufferW[33] = (byte) ((int)(p5.Y * (32768.0F / screenHeight)) & 0xFF);
                bufferW[34] = (byte) (((int)(p5.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
                bufferW[35] = t0_6;
                bufferW[36] = 7;
                bufferW[37] = (byte) ((int)(p6.X * (32768.0F / screenWidth)) & 0xFF);
                bufferW[38] = (byte) (((int)(p6.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                bufferW[39] = (byte) ((int)(p6.Y * (32768.0F / screenHeight)) & 0xFF);
                bufferW[40] = (byte) (((int)(p6.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
                bufferW[41] = t0_7;
                bufferW[42] = 7;
                bufferW[43] = (byte) ((int)(p7.X * (32768.0F / screenWidth)) & 0xFF);
                bufferW[44] = (byte) (((int)(p7.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                bufferW[45] = (byte) ((int)(p7.Y * (32768.0F / screenHeight)) & 0xFF);
                bufferW[46] = (byte) (((int)(p7.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
                bufferW[47] = t0_8;
                bufferW[48] = 7;
                bufferW[49] = (byte) ((int)(p8.X * (32768.0F / screenWidth)) & 0xFF);
                bufferW[50] = (byte) (((int)(p8.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                bufferW[51] = (byte) ((int)(p8.Y * (32768.0F / screenHeight)) & 0xFF);
                bufferW[52] = (byte) (((int)(p8.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
                // Slot 9 ID at byte 53, which is 6 × 9 − 1.
                bufferW[53] = t0_9;
                bufferW[54] = 7;
                // A fractional factor truncates: width 1280 gives 25.6, so p9.X 7 gives about
                // 179.2, stored as 179 = 0xB3 here and 0x00 next.
                bufferW[55] = (byte) ((int)(p9.X * (32768.0F / screenWidth)) & 0xFF);
                bufferW[56] = (byte) (((int)(p9.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                // With screenHeight 800 (factor 40.96), p9.Y 3 gives about 122.88, which truncates
                // to 122 = 0x7A.
                bufferW[57] = (byte) ((int)(p9.Y * (32768.0F / screenHeight)) & 0xFF);
                // Nine-contact report ends at byte 58.
                bufferW[58] = (byte) (((int)(p9.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
            }
            else if (touchCount == 10)
            {
                // Counter for ten slots, the largest count handled. Filling every slot needs ten
                // set flags.
                int arrIndx = 0;
                // With a ten-entry flag array and touchCount 10, all flags must be set for every
                // slot to be filled. Then slot k gets ID k − 1 and the newest point of ePoint k.
                for (int indx = 0; indx <= touchBoolIDFlag.GetUpperBound(0); indx++)
                {
                    // Any cleared flag here means fewer than ten slots are filled, and the last
                    // slots stay at ID 0 and (0, 0).
                    if (touchBoolIDFlag[indx])
                    {
                        if (indx == 0)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 0;
                                p1 = ePoint1[ePoint1.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 0;
                                p2 = ePoint1[ePoint1.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 0;
                                p3 = ePoint1[ePoint1.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 0;
                                p4 = ePoint1[ePoint1.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 0;
                                p5 = ePoint1[ePoint1.Count - 1];
                            }
                            else if (arrIndx == 5)
                            {
                                t0_6 = 0;
                                p6 = ePoint1[ePoint1.Count - 1];
                            }
                            else if (arrIndx == 6)
                            {
                                t0_7 = 0;
                                p7 = ePoint1[ePoint1.Count - 1];
                            }
                            else if (arrIndx == 7)
                            {
                                t0_8 = 0;
                                p8 = ePoint1[ePoint1.Count - 1];
                            }
                            else if (arrIndx == 8)
                            {
                                t0_9 = 0;
                                p9 = ePoint1[ePoint1.Count - 1];
                            }
                            else if (arrIndx == 9)
                            {
                                t0_10 = 0;
                                // Slot 10 from ePoint1, chosen by the counter like every other
                                // slot.
                                p10 = ePoint1[ePoint1.Count - 1];
                            }
                        }
                        else if (indx == 1)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 1;
                                p1 = ePoint2[ePoint2.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 1;
                                p2 = ePoint2[ePoint2.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 1;
                                p3 = ePoint2[ePoint2.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 1;
                                p4 = ePoint2[ePoint2.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 1;
                                p5 = ePoint2[ePoint2.Count - 1];
                            }
                            else if (arrIndx == 5)
                            {
                                t0_6 = 1;
                                p6 = ePoint2[ePoint2.Count - 1];
                            }
                            else if (arrIndx == 6)
                            {
                                t0_7 = 1;
                                p7 = ePoint2[ePoint2.Count - 1];
                            }
                            else if (arrIndx == 7)
                            {
                                t0_8 = 1;
                                p8 = ePoint2[ePoint2.Count - 1];
                            }
                            else if (arrIndx == 8)
                            {
                                t0_9 = 1;
                                p9 = ePoint2[ePoint2.Count - 1];
                            }
                            else if (arrIndx == 9)
                            {
                                t0_10 = 1;
                                p10 = ePoint2[ePoint2.Count - 1];
                            }
                        }
                        else if (indx == 2)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 2;
                                p1 = ePoint3[ePoint3.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 2;
                                p2 = ePoint3[ePoint3.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 2;
                                p3 = ePoint3[ePoint3.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 2;
                                p4 = ePoint3[ePoint3.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 2;
                                p5 = ePoint3[ePoint3.Count - 1];
                            }
                            else if (arrIndx == 5)
                            {
                                t0_6 = 2;
                                p6 = ePoint3[ePoint3.Count - 1];
                            }
                            else if (arrIndx == 6)
                            {
                                t0_7 = 2;
                                p7 = ePoint3[ePoint3.Count - 1];
                            }
                            else if (arrIndx == 7)
                            {
                                t0_8 = 2;
                                p8 = ePoint3[ePoint3.Count - 1];
                            }
                            else if (arrIndx == 8)
                            {
                                t0_9 = 2;
                                p9 = ePoint3[ePoint3.Count - 1];
                            }
                            else if (arrIndx == 9)
                            {
                                t0_10 = 2;
                                p10 = ePoint3[ePoint3.Count - 1];
                            }
                        }
                        else if (indx == 3)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 3;
                                p1 = ePoint4[ePoint4.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 3;
                                p2 = ePoint4[ePoint4.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 3;
                                p3 = ePoint4[ePoint4.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 3;
                                p4 = ePoint4[ePoint4.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 3;
                                p5 = ePoint4[ePoint4.Count - 1];
                            }
                            else if (arrIndx == 5)
                            {
                                t0_6 = 3;
                                p6 = ePoint4[ePoint4.Count - 1];
                            }
                            else if (arrIndx == 6)
                            {
                                t0_7 = 3;
                                p7 = ePoint4[ePoint4.Count - 1];
                            }
                            else if (arrIndx == 7)
                            {
                                t0_8 = 3;
                                p8 = ePoint4[ePoint4.Count - 1];
                            }
                            else if (arrIndx == 8)
                            {
                                t0_9 = 3;
                                p9 = ePoint4[ePoint4.Count - 1];
                            }
                            else if (arrIndx == 9)
                            {
                                t0_10 = 3;
                                p10 = ePoint4[ePoint4.Count - 1];
                            }
                        }
                        else if (indx == 4)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 4;
                                p1 = ePoint5[ePoint5.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 4;
                                p2 = ePoint5[ePoint5.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 4;
                                p3 = ePoint5[ePoint5.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 4;
                                p4 = ePoint5[ePoint5.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 4;
                                p5 = ePoint5[ePoint5.Count - 1];
                            }
                            else if (arrIndx == 5)
                            {
                                t0_6 = 4;
                                p6 = ePoint5[ePoint5.Count - 1];
                            }
                            else if (arrIndx == 6)
                            {
                                t0_7 = 4;
                                p7 = ePoint5[ePoint5.Count - 1];
                            }
                            else if (arrIndx == 7)
                            {
                                t0_8 = 4;
                                p8 = ePoint5[ePoint5.Count - 1];
                            }
                            else if (arrIndx == 8)
                            {
                                t0_9 = 4;
                                p9 = ePoint5[ePoint5.Count - 1];
                            }
                            else if (arrIndx == 9)
                            {
                                t0_10 = 4;
                                p10 = ePoint5[ePoint5.Count - 1];
                            }
                        }
                        else if (indx == 5)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 5;
                                p1 = ePoint6[ePoint6.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 5;
                                p2 = ePoint6[ePoint6.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 5;
                                p3 = ePoint6[ePoint6.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 5;
                                p4 = ePoint6[ePoint6.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 5;
                                p5 = ePoint6[ePoint6.Count - 1];
                            }
                            else if (arrIndx == 5)
                            {
                                t0_6 = 5;
                                p6 = ePoint6[ePoint6.Count - 1];
                            }
                            else if (arrIndx == 6)
                            {
                                t0_7 = 5;
                                p7 = ePoint6[ePoint6.Count - 1];
                            }
                            else if (arrIndx == 7)
                            {
                                t0_8 = 5;
                                p8 = ePoint6[ePoint6.Count - 1];
                            }
                            else if (arrIndx == 8)
                            {
                                t0_9 = 5;
                                p9 = ePoint6[ePoint6.Count - 1];
                            }
                            else if (arrIndx == 9)
                            {
                                t0_10 = 5;
                                p10 = ePoint6[ePoint6.Count - 1];
                            }
                        }
                        else if (indx == 6)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 6;
                                p1 = ePoint7[ePoint7.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 6;
                                p2 = ePoint7[ePoint7.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 6;
                                p3 = ePoint7[ePoint7.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 6;
                                p4 = ePoint7[ePoint7.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 6;
                                p5 = ePoint7[ePoint7.Count - 1];
                            }
                            else if (arrIndx == 5)
                            {
                                t0_6 = 6;
                                p6 = ePoint7[ePoint7.Count - 1];
                            }
                            else if (arrIndx == 6)
                            {
                                t0_7 = 6;
                                p7 = ePoint7[ePoint7.Count - 1];
                            }
                            else if (arrIndx == 7)
                            {
                                t0_8 = 6;
                                p8 = ePoint7[ePoint7.Count - 1];
                            }
                            else if (arrIndx == 8)
                            {
                                t0_9 = 6;
                                p9 = ePoint7[ePoint7.Count - 1];
                            }
                            else if (arrIndx == 9)
                            {
                                t0_10 = 6;
                                p10 = ePoint7[ePoint7.Count - 1];
                            }
                        }
                        else if (indx == 7)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 7;
                                p1 = ePoint8[ePoint8.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 7;
                                p2 = ePoint8[ePoint8.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 7;
                                p3 = ePoint8[ePoint8.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 7;
                                p4 = ePoint8[ePoint8.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 7;
                                p5 = ePoint8[ePoint8.Count - 1];
                            }
                            else if (arrIndx == 5)
                            {
                                t0_6 = 7;
                                p6 = ePoint8[ePoint8.Count - 1];
                            }
                            else if (arrIndx == 6)
                            {
                                t0_7 = 7;
                                p7 = ePoint8[ePoint8.Count - 1];
                            }
                            else if (arrIndx == 7)
                            {
                                t0_8 = 7;
                                p8 = ePoint8[ePoint8.Count - 1];
                            }
                            else if (arrIndx == 8)
                            {
                                t0_9 = 7;
                                p9 = ePoint8[ePoint8.Count - 1];
                            }
                            else if (arrIndx == 9)
                            {
                                t0_10 = 7;
                                p10 = ePoint8[ePoint8.Count - 1];
                            }
                        }
                        else if (indx == 8)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 8;
                                p1 = ePoint9[ePoint9.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 8;
                                p2 = ePoint9[ePoint9.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 8;
                                p3 = ePoint9[ePoint9.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 8;
                                p4 = ePoint9[ePoint9.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 8;
                                p5 = ePoint9[ePoint9.Count - 1];
                            }
                            else if (arrIndx == 5)
                            {
                                t0_6 = 8;
                                p6 = ePoint9[ePoint9.Count - 1];
                            }
                            else if (arrIndx == 6)
                            {
                                t0_7 = 8;
                                p7 = ePoint9[ePoint9.Count - 1];
                            }
                            else if (arrIndx == 7)
                            {
                                t0_8 = 8;
                                p8 = ePoint9[ePoint9.Count - 1];
                            }
                            else if (arrIndx == 8)
                            {
                                t0_9 = 8;
                                p9 = ePoint9[ePoint9.Count - 1];
                            }
                            else if (arrIndx == 9)
                            {
                                t0_10 = 8;
                                p10 = ePoint9[ePoint9.Count - 1];
                            }
                        }
                        else if (indx == 9)
                        {
                            if (arrIndx == 0)
                            {
                                t0_1 = 9;
                                p1 = ePoint10[ePoint10.Count - 1];
                            }
                            else if (arrIndx == 1)
                            {
                                t0_2 = 9;
                                p2 = ePoint10[ePoint10.Count - 1];
                            }
                            else if (arrIndx == 2)
                            {
                                t0_3 = 9;
                                p3 = ePoint10[ePoint10.Count - 1];
                            }
                            else if (arrIndx == 3)
                            {
                                t0_4 = 9;
                                p4 = ePoint10[ePoint10.Count - 1];
                            }
                            else if (arrIndx == 4)
                            {
                                t0_5 = 9;
                                p5 = ePoint10[ePoint10.Count - 1];
                            }
                            else if (arrIndx == 5)
                            {
                                t0_6 = 9;
                                p6 = ePoint10[ePoint10.Count - 1];
                            }
                            else if (arrIndx == 6)
                            {
                                t0_7 = 9;
                                p7 = ePoint10[ePoint10.Count - 1];
                            }
                            else if (arrIndx == 7)
                            {
                                t0_8 = 9;
                                p8 = ePoint10[ePoint10.Count - 1];
                            }
                            else if (arrIndx == 8)
                            {
                                t0_9 = 9;
                                p9 = ePoint10[ePoint10.Count - 1];
                            }
                            else if (arrIndx == 9)
                            {
                                // ID 9 in slot 10 needs all of IDs 0..8 set before it.
                                t0_10 = 9;
                                p10 = ePoint10[ePoint10.Count - 1];
                            }
                        }
                        // The final increment brings arrIndx to 10 only when ten set flags have
                        // been found.
                        arrIndx += 1;
                    }
                    // Ends the scan at ten slots. With exactly ten flags this is also the natural
                    // end of the array.
                    if (arrIndx == 10)
                    {
                        break;
                    }
                }
                bufferW[1] = 0x1;
                bufferW[2] = 2;
                bufferW[3] = 0;
                // Count byte 10; slots end at byte 64, so bufferW needs at least 65 entries for
                // this case.
                bufferW[4] = 10;
                bufferW[5] = t0_1;
                bufferW[6] = 7;
                // With width 1024 (factor 32), p1.X 1000 gives 32000 = 0x7D00, so this byte is
                // 0x00 and the next is 0x7D.
                bufferW[7] = (byte) ((int)(p1.X * (32768.0F / screenWidth)) & 0xFF);
                bufferW[8] = (byte) (((int)(p1.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                // With screenHeight 768 the factor is about 42.667, so p1.Y 10 gives about 426.67,
                // which truncates to 426 = 0x01AA. This byte is 0xAA and the next is 0x01.
                bufferW[9] = (byte) ((int)(p1.Y * (32768.0F / screenHeight)) & 0xFF);
                bufferW[10] = (byte) (((int)(p1.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
                bufferW[11] = t0_2;
                bufferW[12] = 7;
                bufferW[13] = (byte) ((int)(p2.X * (32768.0F / screenWidth)) & 0xFF);
                bufferW[14] = (byte) (((int)(p2.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                bufferW[15] = (byte) ((int)(p2.Y * (32768.0F / screenHeight)) & 0xFF);
                bufferW[16] = (byte) (((int)(p2.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
                bufferW[17] = t0_3;
                bufferW[18] = 7;
                bufferW[19] = (byte) ((int)(p3.X * (32768.0F / screenWidth)) & 0xFF);
                bufferW[20] = (byte) (((int)(p3.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                bufferW[21] = (byte) ((int)(p3.Y * (32768.0F / screenHeight)) & 0xFF);
                bufferW[22] = (byte) (((int)(p3.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
                bufferW[23] = t0_4;
                bufferW[24] = 7;
                bufferW[25] = (byte) ((int)(p4.X * (32768.0F / screenWidth)) & 0xFF);
                bufferW[26] = (byte) (((int)(p4.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                bufferW[27] = (byte) ((int)(p4.Y * (32768.0F / screenHeight)) & 0xFF);
                bufferW[28] = (byte) (((int)(p4.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
                bufferW[29] = t0_5;
                bufferW[30] = 7;
                bufferW[31] = (byte) ((int)(p5.X * (32768.0F / screenWidth)) & 0xFF);
                bufferW[32] = (byte) (((int)(p5.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                bufferW[33] = (byte) ((int)(p5.Y * (32768.0F / screenHeight)) & 0xFF);
                bufferW[34] = (byte) (((int)(p5.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
                bufferW[35] = t0_6;
                bufferW[36] = 7;
                bufferW[37] = (byte) ((int)(p6.X * (32768.0F / screenWidth)) & 0xFF);
                bufferW[38] = (byte) (((int)(p6.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                bufferW[39] = (byte) ((int)(p6.Y * (32768.0F / screenHeight)) & 0xFF);
                bufferW[40] = (byte) (((int)(p6.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
                bufferW[41] = t0_7;
                bufferW[42] = 7;
                bufferW[43] = (byte) ((int)(p7.X * (32768.0F / screenWidth)) & 0xFF);
                bufferW[44] = (byte) (((int)(p7.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                bufferW[45] = (byte) ((int)(p7.Y * (32768.0F / screenHeight)) & 0xFF);
                bufferW[46] = (byte) (((int)(p7.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
                bufferW[47] = t0_8;
                bufferW[48] = 7;
                bufferW[49] = (byte) ((int)(p8.X * (32768.0F / screenWidth)) & 0xFF);
                bufferW[50] = (byte) (((int)(p8.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                bufferW[51] = (byte) ((int)(p8.Y * (32768.0F / screenHeight)) & 0xFF);
                bufferW[52] = (byte) (((int)(p8.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
                bufferW[53] = t0_9;
                bufferW[54] = 7;
                bufferW[55] = (byte) ((int)(p9.X * (32768.0F / screenWidth)) & 0xFF);
                bufferW[56] = (byte) (((int)(p9.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                bufferW[57] = (byte) ((int)(p9.Y * (32768.0F / screenHeight)) & 0xFF);
                bufferW[58] = (byte) (((int)(p9.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
                // Slot 10 ID at byte 59, which is 6 × 10 − 1.
                bufferW[59] = t0_10;
                bufferW[60] = 7;
                // Slot 10 X low byte, with the same width factor as the other nine slots.
                bufferW[61] = (byte) ((int)(p10.X * (32768.0F / screenWidth)) & 0xFF);
                bufferW[62] = (byte) (((int)(p10.X * (32768.0F / screenWidth)) & 0xFF00) >> 8);
                // Slot 10 Y low byte; its high byte at index 64 is the last byte this method
                // writes.
                bufferW[63] = (byte) ((int)(p10.Y * (32768.0F / screenHeight)) & 0xFF);
                // Ten-contact report ends at byte 64, the highest index this method writes.
                bufferW[64] = (byte) (((int)(p10.Y * (32768.0F / screenHeight)) & 0xFF00) >> 8);
            }

            // Sends OutputReportByteLength bytes from the start of bufferW, with no OVERLAPPED
            // pointer (IntPtr.Zero). The length comes from the device capabilities, not from
            // touchCount, so every report is the same size and any bytes past the filled slots go
            // out as they are. bufferW must be at least that long. The write also runs when no
            // branch matched.
            Win32Api.WriteFile(OpenHIDHandle, bufferW, OpenCapabilities.OutputReportByteLength, out NumberOfBytesWrite, IntPtr.Zero);
        }

        #endregion
    }
}
