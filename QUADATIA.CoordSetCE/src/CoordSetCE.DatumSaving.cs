/*
 * Writes the datum parameters held in datumPar to a "<name>.geo" file under GeoPath, then copies
 * that file into ProjPath when that folder exists. The save methods differ in where the name comes
 * from: the name text box, the stored DatumName, or an argument. They also differ in whether they
 * call EnterValue first, ask before overwriting, update DatumName and IsSaved, or report copy
 * errors. The two combo handlers push a chosen ellipsoid into datumPar, show its axis and
 * flattening, and clear IsSaved so that a later save is needed.
 */
using System ;
using System.Windows.Forms ;
using System.IO ;
using QUADATIA.CoordLib ;
using System.Runtime.CompilerServices;


namespace QUADATIA.CoordSetCE
{
	/// <summary>
	/// 坐标系统管理控件
	/// </summary>
	public partial class CoordSetCE : UserControl
	{
		#region 椭球管理

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool SaveDatumFromUI()
		{
			StreamReader trfIn = null ;				//变量：参数文件输入文件流
			
			// Reset on every call, so the flag only reflects this attempt: the empty-name check
			// and a declined overwrite set it, and a write error leaves it false.
			saveStopped = false ;

			try
			{
				EnterValue() ;

				//名称检核
				if (!IsDatumNameLegal(txtDatumName.Text.Trim()))
				{
					MessageBox.Show("椭球名称" + "\r\n\r\n" +
						"椭球名不能全为空格！", "提示") ;
					saveStopped = true ;
					return false ;
				}

				//生成指定椭球参数文件流
				string DatumLongName = txtDatumName.Text.Trim() ;

				// The name goes into the path unchanged; for example, GeoPath "D:\Geo" and name
				// "WGS84" give "D:\Geo\WGS84.geo".
				string strFilePath = GeoPath + @"\" + DatumLongName + ".geo" ;

				//确定名称重复时询问修改参数
				if (File.Exists(strFilePath) && IsReadOnlyDatumName == false)
				{
					overwriteCancelled = false ;

					DialogResult dr = MessageBox.Show(DatumLongName + "\r\n" + 
						"该坐标系统已经存在" + "\r\n\r\n" + 
						"设置新的参数并覆盖原有参数吗?", "提示", 
						MessageBoxButtons.OKCancel, MessageBoxIcon.Question, 
						MessageBoxDefaultButton.Button2);

					if (dr == DialogResult.Cancel)
					{
						saveStopped = true ;
						overwriteCancelled = true ;
						// A declined overwrite returns true, not false; only saveStopped and
						// overwriteCancelled show that nothing was written.
						return true ;
					}
				}

				try
				{
					StreamWriter outputFileStream = new StreamWriter(strFilePath) ;

					datumPar.WriteDatumPar(outputFileStream, trfIn, true) ;

					outputFileStream.Close() ;
				}
				catch
				{
					// A write failure here shows a warning and returns false, as in
					// SaveDatumWithoutCheck.
					MessageBox.Show(this.FindForm(), "写入坐标系统参数文件错误", "警告", 
						MessageBoxButtons.OK, MessageBoxIcon.Warning,
						MessageBoxDefaultButton.Button1) ;

					return false ;
				}

				// DatumName changes only after the file is written, so a failed write keeps the
				// previous name.
				DatumName = txtDatumName.Text.Trim() ;

				//考虑一个椭球对应多个坐标系统情况
				if (!string.IsNullOrEmpty(ProjPath) && Directory.Exists(ProjPath) && ProjPath != GeoPath)
				{
					try
					{
						File.Copy(strFilePath,ProjPath+@"\"+DatumName+@".geo",true) ;
					}
					catch (Exception e)
					{
						// A failed copy is reported but does not fail the save: IsSaved is still
						// set and true is returned.
						MessageBox.Show("写入坐标系统参数到项目文件夹错误:"+e.Message) ;
					}
				}		

				IsSaved = true ;

				return true ;
			}
			catch (Exception e)
			{
				MessageBox.Show("保存坐标系统设置出错:"+e.Message) ;
				return false ;
			}
		}

		/// <summary>
		/// Same flow as SaveDatumFromUI, but it does not call EnterValue, does not prompt before
		/// overwriting, leaves saveStopped untouched and drops copy errors silently.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool SaveDatumWithoutCheck()
		{
			StreamReader trfIn = null ;				//变量：参数文件输入文件流
			
			try
			{
				//名称检核
				if (!IsDatumNameLegal(txtDatumName.Text.Trim()))
				{
					MessageBox.Show("椭球名称" + "\r\n\r\n" +
						"椭球名不能全为空格！", "提示") ;
					return false ;
				}

				//生成指定椭球参数文件流
				string DatumLongName = txtDatumName.Text.Trim() ;

				string strFilePath = GeoPath + @"\" + DatumLongName + ".geo" ;

				try
				{
					StreamWriter outputFileStream = new StreamWriter(strFilePath) ;

					datumPar.WriteDatumPar(outputFileStream, trfIn, true) ;

					outputFileStream.Close() ;
				}
				catch
				{
					MessageBox.Show(this.FindForm(), "写入坐标系统参数文件错误", "警告", 
						MessageBoxButtons.OK, MessageBoxIcon.Warning,
						MessageBoxDefaultButton.Button1);

					return false;
				}

				DatumName = txtDatumName.Text.Trim();

				//考虑一个椭球对应多个坐标系统情况
				if (!string.IsNullOrEmpty(ProjPath) && Directory.Exists(ProjPath))
				{
					try
					{
						File.Copy(strFilePath, ProjPath + @"\" + DatumName + @".geo", true);
					}
					catch
					{}
				}		
				
				IsSaved = true;

				return true;
			}
			catch
			{
				return false;				
			}
		}

		/// <summary>
		/// Rewrites the file named by the current DatumName with no name check and no EnterValue
		/// call, and leaves IsSaved unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool SaveDatum()
		{
			StreamReader trfIn = null ;				//变量：参数文件输入文件流
			
			try
			{
				string strFilePath = GeoPath + @"\" + DatumName + ".geo" ;

				try
				{
					StreamWriter outputFileStream = new StreamWriter(strFilePath) ;

					datumPar.WriteDatumPar(outputFileStream, trfIn, true) ;

					outputFileStream.Close() ;
				}
				catch
				{
					MessageBox.Show(this.FindForm(), "写入坐标系统参数文件错误", "警告", 
						MessageBoxButtons.OK, MessageBoxIcon.Warning,
						MessageBoxDefaultButton.Button1) ;

					return false ;
				}

				if (!string.IsNullOrEmpty(ProjPath) && Directory.Exists(ProjPath))
				{
					try
					{
						File.Copy(strFilePath, ProjPath + @"\" + DatumName + @".geo", true ) ;
					}
					catch (Exception e)
					{
						MessageBox.Show("写入坐标系统参数到项目文件夹错误:" + e.Message);
					}
				}
				
				return true ;
			}
			catch(Exception e)
			{
				MessageBox.Show("保存坐标系统设置出错:"+e.Message) ;
				return false ;
			}
		}

		/// <summary>
		/// This only rejects the exact empty string; callers that trim the text box first turn an
		/// all-space name into "" so it is caught.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsDatumNameLegal(string strName)
		{
            if (strName == "")
            {
                return false;
            }

			return true;
		}

		/// <summary>
		/// Saves under the given name instead of the text box, always asking before overwriting,
		/// and adopts that name as DatumName on success.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool SaveDatumAs(string szFullDatumName)
		{
			StreamReader trfIn = null ;				//变量：参数文件输入文件流
			try
			{
				EnterValue() ;

				//名称检核
				if (!IsDatumNameLegal(szFullDatumName))
				{
					MessageBox.Show("椭球名称" + "\r\n\r\n" +
						"椭球名不能全为空格！", "提示") ;
					return false ;
				}

				//生成指定椭球参数文件流
				string strFilePath = GeoPath+@"\"+szFullDatumName+@".geo" ;

				//确定名称重复时询问修改参数
				if (File.Exists(strFilePath))
				{
					DialogResult dr = MessageBox.Show(szFullDatumName + "\r\n" + 
						"该椭球参数已经存在" + "\r\n\r\n" + 
						"设置新的参数并覆盖原有参数吗?", "提示", 
						MessageBoxButtons.OKCancel, MessageBoxIcon.Question, 
						MessageBoxDefaultButton.Button2) ;

					if (dr == DialogResult.Cancel)
					{
						// Cancelling here returns false, the same as a failure, unlike
						// SaveDatumFromUI.
						return false ;
					}
				}

				try
				{
					StreamWriter outputFileStream = new StreamWriter(strFilePath) ;

					datumPar.WriteDatumPar(outputFileStream, trfIn, true) ;

					outputFileStream.Close() ;

				}
				catch
				{
					MessageBox.Show(this.FindForm(), "写入坐标系统参数文件错误", "警告", 
						MessageBoxButtons.OK, MessageBoxIcon.Warning,
						MessageBoxDefaultButton.Button1);

					return false;
				}

				DatumName = szFullDatumName ;

				if (!string.IsNullOrEmpty(ProjPath) && Directory.Exists(ProjPath))
				{
					try
					{
						File.Copy(strFilePath, ProjPath + @"\" + DatumName + @".geo",true);
					}
					catch
					{}
				}	

				return true ;
			}
			catch
			{
				return false ;
			}
		}

		/// <summary>
		/// The full file is written under GeoPath first and then copied over filePath, so both
		/// copies end up identical; this variant does not copy to ProjPath.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool SaveDatum(string filePath)
		{
			try
			{
				EnterValue();
				// When the name check fails, nothing is written and false is returned after a
				// message.
				if (HasLegalDatumName())
				{
					string strFilePath = GeoPath + @"\" + this.DatumName + @".geo";

					StreamWriter outputFileStream = new StreamWriter(strFilePath);

					StreamReader trfIn = null;

					datumPar.WriteDatumPar(outputFileStream, trfIn, true);

                    // The datum parameters come first and the base-point block is appended after
                    // them in the same stream.
                    outputFileStream.WriteLine("[船准点--1985年国家高程基准下的BM126之下的水尺面板高程值(m)]");
                    // The base-point block follows the datum parameters under the headers
                    // LoadDamFile looks for: dx, dy and dh to two decimals, then the chart-datum
                    // height.
                    outputFileStream.WriteLine(this.TruckPoint.dx.ToString("0.00"));
                    outputFileStream.WriteLine(this.TruckPoint.dy.ToString("0.00"));
                    outputFileStream.WriteLine(this.TruckPoint.dh.ToString("0.00"));
                    outputFileStream.WriteLine("[由设计薄得到的图板面高程(m)]");
                    // Written with two decimals, so 3.456 becomes "3.46" and 5 becomes "5.00".
                    outputFileStream.WriteLine(ChartDatumHeight.ToString("0.00"));

					outputFileStream.Close();

					// Any exception from writing or from this copy reaches the single catch below
					// and gives one warning and false.
					File.Copy(strFilePath, filePath, true);
				}
				else
				{
					MessageBox.Show("保存坐标系统参数失败");

					return false;
				}
			}
			catch
			{
				MessageBox.Show("写入坐标系统参数文件错误", "警告",
					MessageBoxButtons.OK, MessageBoxIcon.Warning,
					MessageBoxDefaultButton.Button1);

				return false;
			}

			return true;
		}

		#endregion

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void comboSourceDatumType_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The datumPar parameters are set from the combo text; the next statement stores the
			// selected item as the source ellipsoid name.
			datumPar.SetSourceEllipsoidPar(cmbSourceEllipsoid.Text) ;

			//椭球改变标志
			datumPar.SourceEllipsoid = (string)cmbSourceEllipsoid.SelectedItem ;

			// Axis and flattening are shown from tempPar's pEllipser entry keyed by the same combo
			// text, formatted with the default ToString.
			this.txtSourceAxis.Text = tempPar.pEllipser[cmbSourceEllipsoid.Text].a.ToString() ;
			this.txtSourceOblate.Text = tempPar.pEllipser[cmbSourceEllipsoid.Text].f.ToString() ;

			IsSaved = false ;
		}
        
		/// <summary>
		/// Mirrors the source-ellipsoid handler for the local ellipsoid, with the same order of
		/// steps.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void comboLocalDatumType_SelectedIndexChanged(object sender, EventArgs e)
		{
			datumPar.SetLocalEllipsoidPar(cmbLocalEllipsoid.Text) ;

			//椭球改变标志
			datumPar.LocalEllipsoid = (string)cmbLocalEllipsoid.SelectedItem;

			this.txtLocalAxis.Text = tempPar.pEllipser[cmbLocalEllipsoid.Text].a.ToString() ;
			this.txtLocalOblate.Text = tempPar.pEllipser[cmbLocalEllipsoid.Text].f.ToString() ;

			// Marks the settings as changed, so IsSaved only becomes true again after a save that
			// sets it.
			IsSaved = false ;
		}
	}
}
