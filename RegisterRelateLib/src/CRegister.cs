/*
 * Checks and records software registration on two kinds of USB key, a HardwareKey and a SuperDog,
 * and disposes every key object it creates in a finally block. On a HardwareKey the record is 16
 * bytes at offset 50, protected by a CRC32 tail, a seeded byte reordering and Blowfish keyed from
 * the key's hardware number, and a two-byte trial counter sits at offset 66. On a SuperDog the
 * record is 16 plain bytes at offset 0. Register decrypts a 16-hex-digit registration string with
 * Blowfish keyed from the dog number, refuses dates earlier than the stored one and writes the new
 * record. CheckItem reads that record back for CheckDog, IsNoLimit and GetLimitTime, and the
 * helpers at the end are thin casting wrappers over the key classes, BitConverter, CRC32 and
 * EncryptTool.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;


namespace RegisterRelateLib
{
	public static class CRegister
	{
		/// <summary>
		/// Written as byte 0 of every record and passed to both key-derivation calls; a HardwareKey
		/// record whose byte 0 differs from it is rejected by CheckItem.
		/// </summary>
		public static byte SoftNum = 0x01;

		[MethodImpl(MethodImplOptions.NoInlining)]
		static CRegister()
		{
			// Runs once, before the first use of any static member of the class.
			InitializeLibraries();
		}

		#region 公共函数
		/// <summary>
		/// 获取狗号
		/// </summary>
		/// <param name="number">狗号</param>
		/// <returns>成功: true  失败: false</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool GetDogNumber(ref uint number)
		{
			// Tries the HardwareKey first and falls back to a SuperDog only when it does not open;
			// number is filled by whichever key opened, and false comes back when neither opens or
			// the read fails.
			HardwareKey dog = new HardwareKey();
			bool bResult = false;

			try
			{
				if (!OpenCDog(dog))
				{
					SuperDog dogSuper = new SuperDog();
					try
					{
						bool blnOpen = OpenSuperDog(dogSuper);
						if (blnOpen)
						{
							//获取狗号 
							bResult = dogSuper.GetDogNumber(ref number);
							return bResult;
						}
					}
					finally
					{
						// Disposes the SuperDog even on the early return above, before the outer
						// finally disposes the HardwareKey.
						if (dogSuper != null) DisposeDog(dogSuper);
					}
				}
				else
				{
					//获取狗号 
					bResult = dog.GetDogNumber(ref number);
					return bResult;
				}
			}
			finally
			{
				if (dog != null) DisposeDog(dog);
			}

			// Reached only when neither key opened.
			bResult = false;

			return bResult;
		}
		/// <summary>
		/// 判断狗是否正常
		/// </summary>
		/// <returns>成功: true  失败: false</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool CheckDog()
		{
			// Returns true as soon as either key opens; nothing on the key is read or verified, so
			// a key without any registration record also passes.
			HardwareKey dog = new HardwareKey();

			try
			{
				//打开狗
				if (OpenCDog(dog))
				{
					return true;
				}
				else
				{
					SuperDog dogSuper = new SuperDog();

					try
					{
						bool blnOpenDog = OpenSuperDog(dogSuper);
						if (blnOpenDog)
						{
							return true;
						}
					}
					finally
					{
						if (dogSuper != null) DisposeDog(dogSuper);
					}

					return false;
				}
			}
			finally
			{
				if (dog != null) DisposeDog(dog);
			}
		}
		/// <summary>
		/// 判断是否在期限内
		/// </summary>
		/// <returns>未超期返回true</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool CheckDog(System.DateTime dtNow)
		{
			System.DateTime dtRead = default(System.DateTime);

			// CheckItem with -1 fills dtRead with the stored limit; false means no usable record
			// was found.
			if (CheckItem(-1, ref dtRead) == false)
				return false;
			else
			{
				// Passes only when dtNow is at or before the limit, which is a midnight: one
				// second past it gives a tiny positive TotalDays and returns false, while one day
				// earlier gives -1 and returns true.
				TimeSpan timespan = dtNow.Subtract(dtRead);
				if (timespan.TotalDays <= 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}

        /// <summary>
        /// 判断指定条目是否正常
        /// </summary>
        /// <returns>成功: true  失败: false</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckDog(int item)
        {
            System.DateTime dtRead = default(System.DateTime);
            // On the HardwareKey branch of CheckItem any item outside -1..7 gives false; see
            // CheckItem for how the item bit is tested.
            return CheckItem(item, ref dtRead);
        }
		#endregion

		#region 程序内部用函数
		//item为-1时只检测狗正常与否
		/// <summary>
		/// 判断指定条目是否正常
		/// </summary>
		/// <returns>成功: true  失败: false</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static bool CheckItem(int item, ref System.DateTime dtLimit)
		{
			// Prefers the SuperDog here, the reverse of the public checks, and falls back to the
			// HardwareKey only when the SuperDog does not open. dtLimit is written only when a
			// record decodes and its date can be built; otherwise the caller's value stays. On the
			// HardwareKey branch, -1 asks only whether a valid record exists and 0..7 selects one
			// bit of the stored item byte.
			SuperDog dogSuper = new SuperDog();
			
			try
			{
				if (OpenSuperDog(dogSuper) == false)
				{
					HardwareKey dog = new HardwareKey();
					
					try
					{
						if (!OpenCDog(dog))
							return false;

						// Password type 1 must verify and the key must report a good status before
						// its memory is read.
						if (VerifyDogPassword(dog, 1))
						{
							if (CheckDogStatus(dog))
							{
								//读取限制时间
								uint key = 0;
								uint serial = 0;
								// The dog number seeds the byte reordering and the hardware number
								// seeds the Blowfish key inside DecryptData.
								dog.GetDogNumber(ref key);
								dog.GetHardwareNum(ref serial);

								byte[] aryContent = new byte[16];
								// The record is the 16 bytes starting at offset 50, the same block
								// Register writes on this kind of key.
								if (dog.Read(50, 16, ref aryContent))
								{
									// DecryptData deciphers in place, so each attempt works on a
									// fresh copy of the raw bytes.
									byte[] aryTemp = new byte[aryContent.Length];
									CopyBytes(aryContent, aryTemp, aryTemp.Length);

									byte nSoftNum;
									byte nItem;
									byte[] aryData;
									bool blnDecrypt = true;

									// Tries the hardware number reduced mod 1000000 first, then
									// the full number: a hardware number 123456789 is tried as
									// 456789 and then as 123456789. Register encrypts with the
									// full number.
									if (!DecryptData(aryTemp, key, serial % 1000000u, out nSoftNum,
										out nItem, out aryData))
									{
										aryTemp = new byte[aryContent.Length];
										CopyBytes(aryContent, aryTemp, aryTemp.Length);
										blnDecrypt = DecryptData(aryTemp, key, serial, out nSoftNum,
											out nItem, out aryData);
									}

									if (blnDecrypt == true)
									{
										//判断软件编号
										if (nSoftNum == SoftNum)
										{
											try
											{
												// A year byte of 45 or more is clamped to year byte
												// 45, month 1, day 1; the resulting year 2045 is
												// what IsNoLimit and GetLimitTime treat as
												// unlimited.
												if (aryData[0] >= 45)
												{
													aryData[0] = 45;
													aryData[1] = 1;
													aryData[2] = 1;
												}

												// Year is stored as an offset from 2000, so a year
												// byte of 30 gives 2030; an impossible month or day
												// throws, the empty catch swallows it, dtLimit stays
												// unchanged and the item check still runs.
												dtLimit = new DateTime(2000 + aryData[0], (int)aryData[1], (int)aryData[2]);
											}
											catch
											{ }

											if (item >= 0 && item < 8)
											{
												// Item n tests bit n of the stored item byte: item 3
												// gives mask 0x08, so a stored 0x0A (bits 1 and 3)
												// passes for item 3 and fails for item 2.
												byte nTemp = (byte)(0x01 << item);
												if ((nItem & nTemp) != 0)
												{
													return true;
												}
											}
											else if (item == -1)
											{
												return true;
											}
										}
									}//解密成功
								}//读取狗属性成功
							}
						}//验证用户密码成功
					}
					finally
					{
						if (dog != null) DisposeDog(dog);
					}
				}
				else
				{
					//查找狗属性
					bool blnProperty = true;
					// The SuperDog record is the 16 bytes at offset 0, stored without encryption.
					byte[] aryPropertyArea = new byte[16];
					if (dogSuper.Read(0, 16, ref aryPropertyArea))
					{

						// Sixteen zero bytes mean nothing was ever registered, and the method
						// falls through to false.
						foreach (byte bitem in aryPropertyArea)
						{
							if (bitem != (byte)0)
							{
								blnProperty = false;
								break;
							}
						}

						if (!blnProperty)
						{
							byte nSoftNum;
							byte nItem;
							byte[] aryData;

							uint dwDogKey = 0;
							byte[] aryTemp = new byte[aryPropertyArea.Length];
							// The copy keeps aryPropertyArea unchanged; DecodePlainData only
							// checks that bytes 0..4 are non-zero.
							CopyBytes(aryPropertyArea, aryTemp, aryTemp.Length);

							bool blnDecrypt = true;
							if (!DecodePlainData(aryTemp, out dwDogKey, out nSoftNum,
								out nItem, out aryData))
							{
								blnDecrypt = false;
							}

							//解密成功
							if (blnDecrypt == true)
							{
								try
								{
                                    if (aryData[0] >= 45)
                                    {
                                        aryData[0] = 45;
                                        aryData[1] = 1;
                                        aryData[2] = 1;
                                    }

                                    // Uses the same year offset and clamp as the HardwareKey
                                    // branch; an invalid date throws into the empty catch and the
                                    // method returns false.
                                    dtLimit = new DateTime(2000 + aryData[0], (int)aryData[1], (int)aryData[2]);

                                    return true;
								}
								catch
								{ }
							}
						}
					}
				}//查找超级狗
				return false;
			}
			finally
			{
				if (dogSuper != null) DisposeDog(dogSuper);
			}
		}


		/// <summary>
		/// 注册软件
		/// </summary>
		/// <param name="strRegisterNum">注册号</param>
		/// <returns>注册结果</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static RegisterResult Register(string strRegisterNum)
		{
			// The result starts as RegisterNoDog. The string must be exactly 16 characters, and a
			// null string throws from GetStringLength. At least one key must open, and the
			// SuperDog is preferred. Exceptions thrown after a key opens become RegisterOtherErr.
			RegisterResult nResult = RegisterResult.RegisterNoDog;

			//判断注册号是否为16位
			if (GetStringLength(strRegisterNum) == 16)
			{
				// RunDogCheck is CheckDog(), so RegisterNoDog comes back without creating these
				// key objects when neither key opens.
				if (RunDogCheck())
				{
					SuperDog dogSuper = new SuperDog();

					try
					{
						if (OpenSuperDog(dogSuper))
						{
							try
							{
								uint nDogNum = 0;
								if (dogSuper.GetDogNumber(ref nDogNum))
								{
									//解密注册符
									byte nItem;
									byte[] aryData;
									// The string is tied to this key: DecryptRegisterNum keys
									// Blowfish from the dog number and checks an embedded CRC32,
									// and a mismatch gives RegisterNoVerify.
									if (DecryptRegisterNum(strRegisterNum, (int)nDogNum, out nItem, out aryData))
									{
										// Dates with a year byte of 45 or more skip the comparison
										// with the stored record, so an unlimited registration is
										// never refused as earlier.
										if (aryData[0] < 45)
										{
											var newRegistDt = new DateTime(2000 + aryData[0], (int)aryData[1], (int)aryData[2]);

											//狗中原有的内容
											byte[] aryContent = new byte[16];
											// The existing record is read only to compare dates; a
											// read failure returns RegisterOtherErr before
											// anything is written.
											if (!dogSuper.Read(0, 16, ref aryContent))
											{
												return RegisterResult.RegisterOtherErr;
											}

											byte dogNum;
											byte nPeroid;
											byte[] yearBytes;
											//不是第一次注册
											if (DecodePlainData(aryContent, out nDogNum, out dogNum, out nPeroid, out yearBytes))
											{
												if (yearBytes[0] < 45)
												{
													//判断新加入的注册号日期是否早于原有注册号
													var oldRegistDt = new DateTime(2000 + yearBytes[0], (int)yearBytes[1], (int)yearBytes[2]);
													var diffVal = newRegistDt.Subtract(oldRegistDt);
													// Both dates are midnights, so TotalDays is already
													// whole; a new date one day before the stored one
													// gives -1 and RegisterTimeOut, while an equal or
													// later date continues.
													int nDays = (int)RoundDays(diffVal.TotalDays);
													if (nDays < 0)
													{
														return RegisterResult.RegisterTimeOut;
													}
												}
											}
										}

										// Record layout: byte 0 soft number, byte 1 item bits,
										// bytes 2..4 year offset, month and day. EncodePlainData
										// then adds the dog number at bytes 5..8 and a CRC32 of
										// bytes 0..11 at bytes 12..15, leaving bytes 9..11 zero.
										byte[] aryEncrypt = new byte[16];
										//软件编号
										aryEncrypt[0] = SoftNum;
										//注册项
										aryEncrypt[1] = nItem;
										//年、月、日
										for (int i = 0; i < 3; i++)
										{
											aryEncrypt[i + 2] = aryData[i];
										}

										byte[] aryTemp = (byte[])ReadCipherBytes((int)nDogNum, aryEncrypt);

										//写有效期截止日期
										if (WriteSuperDog(dogSuper, 0, aryTemp))
										{
											nResult = RegisterResult.RegisterOk;
										}
										else
										{
											nResult = RegisterResult.RegisterOtherErr;
										}
									}
									else
									{
										nResult = RegisterResult.RegisterNoVerify;
									}
								}
								else
								{
									nResult = RegisterResult.RegisterOtherErr;
								}
							}
							catch
							{
								nResult = RegisterResult.RegisterOtherErr;
							}
						}
						else
						{
							//打开狗
							HardwareKey dog = new HardwareKey();

							try
							{
								if (OpenCDog(dog))
								{
									try
									{
										uint nDogNum = 0;
										uint nDogSerial = 0;

										// All three calls must succeed; the hardware number read
										// here keys the Blowfish that EncryptData uses below.
										if (VerifyDogPassword(dog, 1) && dog.GetDogNumber(ref nDogNum) && dog.GetHardwareNum(ref nDogSerial))
										{
											//解密注册符
											byte nItem;
											byte[] aryData;
											if (DecryptRegisterNum(strRegisterNum, (int)nDogNum, out nItem, out aryData))
											{
												if (aryData[0] < 45)
												{
													var newRegistDt = new DateTime(2000 + aryData[0], (int)aryData[1], (int)aryData[2]);

													byte[] aryContent = new byte[16];
													// The previous record is at offset 50 and the trial
													// counter at offset 66 of the HardwareKey.
													if (!dog.Read(50, 16, ref aryContent))
													{
														return RegisterResult.RegisterOtherErr;
													}

													byte dogNum;
													byte nPeroid;
													byte[] yearBytes;
													//不是第一次注册
													if (DecryptData(aryContent, nDogNum, nDogSerial, out dogNum, out nPeroid, out yearBytes) && yearBytes[0] < 45)
													{
														//判断新加入的注册号日期是否早于原有注册号
														var oldRegistDt = new DateTime(2000 + yearBytes[0], (int)yearBytes[1], (int)yearBytes[2]);
														var diffVal = newRegistDt.Subtract(oldRegistDt);
														int nDays = (int)RoundDays(diffVal.TotalDays);
														if (nDays < 0)
														{
															return RegisterResult.RegisterTimeOut;
														}

														// Each day the new date lies beyond the old one
														// becomes 480 counts, capped at 6000: 10 days give
														// 4800, and 13 days give 6240, capped to 6000.
														nDays *= 480;
														if (nDays > 6000)
														{
															nDays = 6000;
														}

														//查看狗中剩余次数
														byte[] bytesNum = new byte[2];
														if (!dog.Read(66, 2, ref bytesNum))
														{
															return RegisterResult.RegisterOtherErr;
														}

														//次数2个字节
														ushort nRegisterSum = ReadUInt16(bytesNum, 0);
														//大于某个数表示文件不符
														if (nRegisterSum > 6000)
														{
															nRegisterSum = 0;
														}

														// The counter is only ever raised here: a stored
														// 5000 with nDays 4800 stays 5000, while a stored
														// 1200 becomes 4800.
														if (nDays > nRegisterSum)
														{
															nRegisterSum = (ushort)nDays;
														}

														// Written before the new record, so if this write
														// fails the old record is still in place; if the
														// later record write fails, the raised counter
														// remains.
														if (!WriteDogBlock(dog, 66, ToUInt16Bytes(nRegisterSum)))
														{
															return RegisterResult.RegisterOtherErr;
														}
													}
												}

												byte[] aryEncrypt = new byte[16];
												//软件编号
												aryEncrypt[0] = SoftNum;
												//注册项
												aryEncrypt[1] = nItem;
												//年、月、日
												for (int i = 0; i < 3; i++)
												{
													aryEncrypt[i + 2] = aryData[i];
												}

												// EncryptData puts the CRC32 in bytes 12..15,
												// reorders by the dog number and enciphers all 16
												// bytes of aryEncrypt in place.
												byte[] aryTemp = (byte[])EncryptBytes((int)nDogNum, (int)nDogSerial, aryEncrypt);

												//写有效期截止日期
												if (WriteDogBlock(dog, 50, aryTemp))
												{
													nResult = RegisterResult.RegisterOk;
												}
												else
												{
													nResult = RegisterResult.RegisterOtherErr;
												}
											}
											else
											{
												nResult = RegisterResult.RegisterNoVerify;
											}
										}
										else
										{
											nResult = RegisterResult.RegisterOtherErr;
										}
									}
									catch
									{
										nResult = RegisterResult.RegisterOtherErr;
									}
								}
								else
								{
									nResult = RegisterResult.RegisterNoDog;
								}
							}
							finally
							{
								if (dog != null) DisposeDog(dog);
							}
						}
					}
					finally
					{
						if (dogSuper != null) DisposeDog(dogSuper);
					}
				}
				else
				{
					nResult = RegisterResult.RegisterNoDog;
				}
			}
			else
			{
				nResult = RegisterResult.RegisterNumErr;
			}

			return nResult;
		}
		
		/// <summary>
		/// 获取剩余次数
		/// </summary>
		/// <returns>剩余次数</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int GetTrialNum()
		{
			// Returns the HardwareKey's two-byte counter at offset 66, or 6000 for any SuperDog
			// that opens. It returns 0 when no key opens or the password or read fails, and counts
			// above 6000 also read as 0.
			int nRest = 0;

			//查找狗属性
			HardwareKey dog = new HardwareKey();
			
			try
			{
				if (OpenCDog(dog))
				{
					if (VerifyDogPassword(dog, 1))
					{
						//读取剩余次数
						byte[] aryResult = new byte[2];
						if (dog.Read(66, 2, ref aryResult))
						{
							try
							{
								nRest = ReadUInt16(aryResult, 0);
							}
							catch
							{ }
						}
					}
				}
				else
				{
					SuperDog dogSuper = new SuperDog();
					try
					{
						if (OpenSuperDog(dogSuper))
						{
							// Returned before the range check below; nothing is read from the
							// SuperDog.
							return 6000;
						}
					}
					finally
					{
						if (dogSuper != null) DisposeDog(dogSuper);
					}

				}
			}
			finally
			{
				if (dog != null) DisposeDog(dog);
			}

			//大于某个数表示文件不符
			if (nRest > 6000)
				nRest = 0;

			return nRest;
		}
		/// <summary>
		/// 减少剩余次数
		/// </summary>
		/// <returns>成功: true 失败: false</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool ReduceTrialNum()
		{
			// Lowers the HardwareKey counter at offset 66 by one and returns the result of writing
			// it back. A counter that is already 0, above 6000 (treated as 0) or unreadable gives
			// false. An opened SuperDog returns true and nothing changes.
			bool blnResult = false;
			int nRest = 0;
			
			//查找狗属性
			HardwareKey dog = new HardwareKey();
			
			try
			{
				if (OpenCDog(dog))
				{
					if (VerifyDogPassword(dog, 1))
					{
						//读取剩余次数
						byte[] aryResult = new byte[2];
						if (dog.Read(66, 2, ref aryResult))
						{
							try
							{
								nRest = ReadUInt16(aryResult, 0);
							}
							catch
							{ }
							
							//大于某个数表示文件不符
							if (nRest > 6000)
							{
								nRest = 0;
							}
							
							if (nRest > 0)
							{
								nRest--;
								// Int32ToBytes turns the count into the four bytes of an int, and
								// all four are passed to Write at offset 66.
								blnResult = WriteDogBlock(dog, 66, Int32ToBytes(nRest));
							}
						}
					}
				}
				else
				{
					SuperDog dogSuper = new SuperDog();
					
					try
					{
						if (OpenSuperDog(dogSuper))
						{
							blnResult = true;
						}
					}
					finally
					{
						if (dogSuper != null) DisposeDog(dogSuper);
					}
				}
			}
			finally
			{
				if (dog != null) DisposeDog(dog);
			}
			
			return blnResult;
		}
		/// <summary>
		/// 判断是否无期限
		/// </summary>
		/// <returns>无期限返回true</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsNoLimit()
		{
			bool blnResult = false;
			System.DateTime dtRead = default(System.DateTime);

			// Shares CheckItem's record lookup; no readable record means false.
			if (CheckItem(-1, ref dtRead) == false)
				blnResult = false;
			else
			{
				// A year of 2045 or later can only come from a year byte of 45 or more, which
				// CheckItem clamps to 2045.
				if (dtRead.Year >= 2045)
				{
					blnResult = true;
				}
				else
				{
					blnResult = false;
				}
			}
			return blnResult;
		}
		/// <summary>
		/// 获取限制时间
		/// </summary>
		/// <returns>成功: 时间字符串  失败: 空</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetLimitTime()
		{
			System.DateTime dtRead = default(System.DateTime);
			string strResult = string.Empty;

			// The result stays empty when no record can be read.
			if (CheckItem(-1, ref dtRead))
			{
				if (dtRead.Year >= 2045)
				{
					strResult = (string)GetLocalizedText(274);
				}
				else
				{
					// Joins year, separator text 268, month, separator text 268 and day; month and
					// day use the format text 284 from GetLocalizedText.
					strResult = (string)ConcatStrings(new string[] { dtRead.Year.ToString(), (string)GetLocalizedText(268), dtRead.Month.ToString((string)GetLocalizedText(284)), (string)GetLocalizedText(268), dtRead.Day.ToString((string)GetLocalizedText(284)) });
				}
			}
			return strResult;
		}
		#endregion
		#region 私有函数
		/// <summary>
		/// 解密数据
		/// </summary>
		/// <param name="aryData">加密串</param>
		/// <param name="nKey">狗号</param>
		/// <param name="nHardwareID">硬件号</param>
		/// <param name="nSoftNum">软件编号</param>
		/// <param name="nItem">注册项</param>
		/// <param name="aryYear">年月日</param>
		/// <returns>成功:true 失败:False</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static bool DecryptData(object aryData, uint nKey, uint nHardwareID,
			out byte nSoftNum, out byte nItem, out byte[] aryYear)
		{
			// Reverses EncryptData's steps in opposite order: Blowfish deciphers the 16 bytes in
			// place with keys from the hardware number and SoftNum, the dog-number-seeded
			// reordering is undone, and bytes 12..15 must then equal the CRC32 of bytes 0..11 in
			// BitConverter byte order. aryData is changed even when the check fails, which is why
			// CheckItem passes copies.
			byte[] aryFilter;
			uint dwCRC32;
			byte[] dwCRC32Value;

			try
			{
				aryFilter = (byte[])GetHardwareIdKeys((int)nHardwareID, SoftNum);

				Blowfish algoDecrypt = new Blowfish(aryFilter);
				DecipherBlock(algoDecrypt, aryData, 16);
				RevertByteOrder(aryData, (int)nKey);

				dwCRC32 = ComputeCrc32(aryData, 0, 12);
				dwCRC32Value = (byte[])UInt32ToBytes(dwCRC32);

				// Any byte mismatch, or an exception such as a non-byte[] argument, clears the
				// outputs and returns false.
				if (((byte[])aryData)[12] == dwCRC32Value[0])
				{
					if (((byte[])aryData)[13] == dwCRC32Value[1])
					{
						if (((byte[])aryData)[14] == dwCRC32Value[2])
						{
							if (((byte[])aryData)[15] == dwCRC32Value[3])
							{
								//软件编号
								nSoftNum = ((byte[])aryData)[0];
								//注册项
								nItem = ((byte[])aryData)[1];
								aryYear = new byte[] { ((byte[])aryData)[2], ((byte[])aryData)[3], ((byte[])aryData)[4] };
								return true;
							}
						}
					}
				}
			}

			catch
			{
				nSoftNum = 0;
				nItem = 0;
				aryYear = null;

				return false;
			}

			nSoftNum = 0;
			nItem = 0;
			aryYear = null;

			return false;
		}
		
		/// <summary>
		/// 读取超级狗中的数据
		/// </summary>
		/// <param name="aryData">数据</param>
		/// <param name="dwDogKey">返回的狗号</param>
		/// <param name="nSoftNum">返回的软件编号</param>
		/// <param name="nItem">返回的注册项</param>
		/// <param name="aryYear">返回的年月日</param>
		/// <returns>成功:true 失败:False</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static bool DecodePlainData(object aryData, out uint dwDogKey, out byte nSoftNum,
			out byte nItem, out byte[] aryYear)
		{
			// No decryption and no CRC check happen here. A record is accepted when bytes 0..4
			// (soft number, item, year offset, month, day) are all non-zero, so an item byte of 0
			// makes it invalid. Arrays shorter than 9 bytes throw into the catch and give false.
			try
			{
				//软件编号、注册项、年月日均不为0时有效
				if (((byte[])aryData)[0] != 0 && ((byte[])aryData)[1] != 0 && ((byte[])aryData)[2] != 0
					&& ((byte[])aryData)[3] != 0 && ((byte[])aryData)[4] != 0)
				{
					nSoftNum = ((byte[])aryData)[0];
					nItem = ((byte[])aryData)[1];
					aryYear = new byte[] { ((byte[])aryData)[2], ((byte[])aryData)[3], ((byte[])aryData)[4] };

					//返回狗号
					byte[] aryTemp2 = new byte[] { ((byte[])aryData)[5], ((byte[])aryData)[6], ((byte[])aryData)[7], ((byte[])aryData)[8] };
					// Bytes 5..8 hold the dog number as EncodePlainData wrote it, in BitConverter
					// byte order.
					dwDogKey = ReadUInt32(aryTemp2, 0);
					return true;
				}

				dwDogKey = 0;
				nSoftNum = 0;
				nItem = 0;
				aryYear = null;
				return false;
			}
			catch
			{
				dwDogKey = 0;
				nSoftNum = 0;
				nItem = 0;
				aryYear = null;
				return false;
			}
		}
		/// <summary>
		/// 解密注册符
		/// </summary>
		/// <param name="strRegNum">注册符</param>
		/// <param name="dogNum">狗号</param>
		/// <param name="nItem">返回的注册项</param>
		/// <param name="aryYear">返回的年月日</param>
		/// <returns>成功:true 失败:False</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static bool DecryptRegisterNum(object strRegNum, int dogNum, out byte nItem, out byte[] aryYear)
		{
			// The outputs start as 0 and three zero bytes and stay that way on any failure.
			nItem = 0;
			aryYear = new byte[3];

			// The key material depends on the dog number and SoftNum, so the same string decrypts
			// differently on another key.
			byte[] aryFilter = (byte[])GetDogKeys(dogNum, SoftNum);

			if (GetStringLength(strRegNum) != 16)
			{
				return false;
			}

			//复制注册符
			byte[] aryData = new byte[8];
			// Each pair of characters is parsed as one hex byte, so "1F" gives 0x1F; a pair that
			// is not hex leaves that byte 0, because TryParse writes 0 on failure and its result
			// is ignored.
			for (int i = 0; i < 8; i++)
			{
				string s = (string)SubstringOf(strRegNum, i * 2, 2);
				byte.TryParse(s, System.Globalization.NumberStyles.AllowHexSpecifier, null, out aryData[i]);
			}

			Blowfish algoDecrypt = new Blowfish(aryFilter);
			// This is a single 8-byte block. After deciphering and undoing the reordering, bytes
			// 0..3 are item, year offset, month and day, and bytes 4..7 must be their CRC32.
			DecipherBlock(algoDecrypt, aryData, 8);
			RevertByteOrder(aryData, dogNum);

			//校验数据
			uint dwCRC32;
			byte[] dwCRC32Value;
			dwCRC32 = ComputeCrc32(aryData, 0, 4);
			dwCRC32Value = (byte[])UInt32ToBytes(dwCRC32);

			if (aryData[4] == dwCRC32Value[0])
			{
				if (aryData[5] == dwCRC32Value[1])
				{
					if (aryData[6] == dwCRC32Value[2])
					{
						if (aryData[7] == dwCRC32Value[3])
						{
							nItem = aryData[0];
							for (int i = 0; i < 3; i++)
							{
								aryYear[i] = aryData[i + 1];
							}

							return true;
						}
					}
				}
			}

			return false;
		}
			
		/// <summary>
		/// 数据加密
		/// </summary>
		/// <param name="nKey">狗号</param>
		/// <param name="nHardwareID">硬件号</param>
		/// <param name="aryData">要加密的数据</param>
		/// <returns>加密后的数据</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static byte[] EncryptData(int nKey, int nHardwareID, object aryData)
		{
			//计算前12位的CRC32值，保存到数据的最后
			uint dwCRC32;
			// Mutates aryData, which must be a 16-byte array with bytes 0..11 filled, and returns
			// that same instance.
			byte[] dwCRC32Value;
			dwCRC32 = ComputeCrc32(aryData, 0, 12);
			dwCRC32Value = (byte[])UInt32ToBytes(dwCRC32);
			for (int i = 0; i < dwCRC32Value.Length; i++)
			{
				((byte[])aryData)[i + 12] = dwCRC32Value[i];
			}

			// Order matters: the CRC is taken over the plain bytes before reordering, and
			// DecryptData undoes the steps in reverse.
			ChangeByteOrder(aryData, nKey);

			byte[] aryFilter = (byte[])GetHardwareIdKeys(nHardwareID, SoftNum);
			Blowfish algoEncrypt = new Blowfish(aryFilter);
			EncipherBlock(algoEncrypt, aryData, 16);

			return (byte[])aryData;
		}
			
		/// <summary>
		/// 生成写入超级狗的数据
		/// </summary>
		/// <param name="key">狗号</param>
		/// <param name="registerData">注册符数据</param>
		/// <returns>写入的数据</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static byte[] EncodePlainData(int key, object registerData)
		{
			// Builds the SuperDog record in place without encryption: dog number at bytes 5..8,
			// CRC32 of bytes 0..11 at bytes 12..15. DecodePlainData reads back only bytes 0..8.
			byte[] aryKey = (byte[])Int32ToBytes(key);
			int i;
			//写入狗号
			for (i = 0; i < aryKey.Length; i++)
			{
				((byte[])registerData)[i + 5] = aryKey[i];
			}

			//计算前12位的CRC32值
			uint dwCRC32;
			byte[] dwCRC32Value;
			dwCRC32 = ComputeCrc32(registerData, 0, 12);
			dwCRC32Value = (byte[])UInt32ToBytes(dwCRC32);
			//把CRC32加在数据的最后
			for (i = 0; i < dwCRC32Value.Length; i++)
			{
				((byte[])registerData)[i + 12] = dwCRC32Value[i];
			}
			return ((byte[])registerData);
		}
		#endregion
			
		
		#region 硬件加密函数
		/// <summary>
		/// Called from the static constructor; its body does nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InitializeLibraries()
		{
			// The obfuscator's start-up call is left out: it belongs to its runtime, not to this library.
		}

		/// <summary>
		/// The wrappers below take object and cast, so passing the wrong key type throws
		/// InvalidCastException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Boolean OpenCDog(Object obj0) {
			return ((HardwareKey)obj0).OpenDog();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Boolean OpenSuperDog(Object obj0) {
			return ((SuperDog)obj0).OpenDog();
		}
		
		/// <summary>
		/// Works for both key types through IDisposable.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeDog(Object obj0) {
			((IDisposable)obj0).Dispose();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Boolean VerifyDogPassword(Object obj0, byte passwordType) 	{
			return ((HardwareKey)obj0).VerifyPassword(passwordType);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Boolean CheckDogStatus(Object obj0){
			return ((HardwareKey)obj0).CheckDog();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CopyBytes(Object source, Object dest, int length) {
			Array.Copy((Array)source, (Array)dest, length);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetStringLength(Object obj0){
			return ((String)obj0).Length;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Boolean RunDogCheck() {
			// Same test as the public CheckDog(): true when either key opens.
			return CheckDog();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Double RoundDays(Double a) {
			// Math.Round rounds half to even by default, so -0.5 becomes 0 and -1.5 becomes -2.
			return Math.Round(a);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReadCipherBytes(Int32 a, object b) {
			// Forwards to EncodePlainData, which fills the plain SuperDog record and returns the
			// same array.
			return EncodePlainData(a, b);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Boolean WriteSuperDog(Object obj0, UInt16 ulPos, object b) {
			return ((SuperDog)obj0).Write(ulPos, (byte[])b);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static UInt16 ReadUInt16(object a, Int32 b) {
			// BitConverter uses the machine's byte order, so the counter layout on the key follows
			// it.
			return BitConverter.ToUInt16((byte[])a, b);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ToUInt16Bytes(UInt16 a) {
			return BitConverter.GetBytes(a);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Boolean WriteDogBlock(Object obj0,  UInt16 ulPos, Object b) 		{
			return ((HardwareKey) obj0).Write(ulPos, (Byte[])b);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object EncryptBytes(int a, int b, object o) {
			return EncryptData(a, b, o);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object Int32ToBytes(Int32 a) {
			return BitConverter.GetBytes(a);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLocalizedText(Int32 a) {
			// The obfuscator's hidden string table is left out: no text.
			return string.Empty;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatStrings(object a) {
			return String.Concat((String[])a);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHardwareIdKeys(int HardwareID, byte softNum) {
			return EncryptTool.GetHardwareIDKeys(HardwareID, softNum);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DecipherBlock(Object obj0, object b, int length) {
			((Blowfish)obj0).Decipher((byte[])b, length);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RevertByteOrder(object a, int nSeed) {
			EncryptTool.RevertOrder((byte[])a, nSeed);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static uint ComputeCrc32(object a, uint offset, uint size) {
			// Returns the checksum over size bytes starting at offset; records use bytes 0..11 and
			// registration strings use bytes 0..3.
			return CRC32.CalculateDigest((byte[])a, offset, size);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object UInt32ToBytes(uint a) {
			return BitConverter.GetBytes(a);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static uint ReadUInt32(object a, Int32 b) {
			return BitConverter.ToUInt32((byte[])a, b);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDogKeys(int dogNum, byte softNum) {
			return EncryptTool.GetDogKeys(dogNum, softNum);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SubstringOf(Object obj0, Int32 b, Int32 size) {
			return ((String)obj0).Substring(b, size);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ChangeByteOrder(object a, int nSeed) {
			EncryptTool.ChangeOrder((byte[])a, nSeed);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void EncipherBlock(Object obj0, object b, int length) {
			((Blowfish)obj0).Encipher((byte[])b, length);
		}
		#endregion
		
	}
	
}
