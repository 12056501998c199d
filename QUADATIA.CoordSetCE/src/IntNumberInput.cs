/*
 * Keeps an integer, clamped between minvalue and maxvalue, in step with a WinForms TextBox and
 * filters what the user types into it. Once Regist attaches a host box, setting Number clamps the
 * value and pushes its text through strText. Setting strText falls back to "0" for null, blank or
 * invalid text, parses it into the integer and writes it to the box. KeyPress builds the text a
 * keystroke would produce and cancels the key if CheckValid rejects it, KeyUp resets invalid text
 * to "0", and UnRegist detaches both handlers.
 */
using System;
using System.Windows.Forms;

using System.Text.RegularExpressions;

namespace QUADATIA.CoordSetCE
{
	/// <summary>
	/// 输入整数类
	/// 类(IntNumberInput)的使用方法:
	///  1.实例化类
	///  2.将实例化对象注册,调用Regist接口
	///  (即定义该对象的宿主,将要存放该对象所含值的文本框对象Textbox)
	/// </summary>
	public class IntNumberInput
	{
		/// <summary>
		/// 最大值
		/// </summary>
		public int maxvalue;

		/// <summary>
		/// 最小值
		/// </summary>
		public int minvalue;

		public bool sign;

		/// <summary>
		/// 宿主Textbox
		/// </summary>
		private TextBox lHostTextbox;

		/// <summary>
		/// 私有数据成员 整数
		/// </summary>
		private int iNumber;

		/// <summary>
		/// 整数值属性
		/// </summary>
		public int Number
		{
			set
			{
				// Clamp: with minvalue 0 and maxvalue 100, setting 150 stores 100 and setting -5
				// stores 0.
				if(value < minvalue)
					iNumber = minvalue;
				else if(value > maxvalue)
					iNumber = maxvalue;
				else
					iNumber = value;
				// Going through strText re-parses the clamped text, so iNumber, sText and the host
				// box all show one value.
				strText = iNumber.ToString();
				if(lHostTextbox!=null)
					lHostTextbox.Text = strText;
			}
			get
			{
				return iNumber;
			}
		}

		/// <summary>
		/// 私有数据成员 字符串
		/// </summary>
		private string sText;

		/// <summary>
		/// 字符串值属性
		/// </summary>
		public string strText
		{			
			set
			{
				
				if(value==null)
				{
					sText = "0";
				}
				else
				{
					value = value.Trim();
					if( value.Length == 0)
					{
						sText = "0";
					}
					else if(CheckValid(value))
					{
						sText = value;
					}
					else
					{
						sText = "0";
					}
				}
				
				try
				{
					iNumber = int.Parse(sText);
				}
				catch
				{
					// If parsing fails, iNumber falls back to minvalue while sText keeps the
					// string.
					iNumber = minvalue;
				}
				if(lHostTextbox!=null)
					lHostTextbox.Text = sText;
			}
			get
			{
				return sText;
			}
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		public IntNumberInput()
		{
			// The defaults allow the whole Int32 range until the caller narrows them.
			maxvalue = Int32.MaxValue;
			minvalue = Int32.MinValue;
			sText = "0";			
			sign = true;
		}

		/// <summary>
		/// 宿主按键事件处理
		/// </summary>
		private void HostTextbox_KeyPress(object sender, KeyPressEventArgs e)
		{
			string strTempData = null;
			try
			{
				// A read-only host swallows every key.
				if(lHostTextbox.ReadOnly)
				{
					e.Handled = true;
					return;
				}
				
				//backspace
				if( e.KeyChar == 8 )
				{
					return;
				}

				//Ctrl+V
				if( e.KeyChar == 22 )
				{
					return;
				}

				//Ctrl+X
				if( e.KeyChar == 24 )
				{
					return;
				}

				//Ctrl+C
				if( e.KeyChar == 3 )
				{
					return;
				}

				if( "".IndexOf(e.KeyChar) == -1 )
				{
					e.Handled = true;
					return;
				}

				// Builds the text as it would be after the key replaces the selection. For
				// example, with "123", the caret after "1" and key '5', this gives "1"+"5"+"23" =
				// "1523".
				strTempData = string.Empty;
				if(lHostTextbox.Text.Length > 0)
				{
					strTempData = lHostTextbox.Text.Substring(0, lHostTextbox.SelectionStart);
				}
				strTempData = strTempData + e.KeyChar.ToString();

				if(lHostTextbox.SelectionStart + lHostTextbox.SelectionLength < lHostTextbox.Text.Length)
				{
					strTempData = strTempData + lHostTextbox.Text.Substring(lHostTextbox.SelectionStart + lHostTextbox.SelectionLength);
				}

				if(CheckValid(strTempData))
				{
					
				}
				else
				{
					e.Handled = true;
				}					

			}
			catch
			{				
				// Any exception while filtering resets the host text to "0".
				lHostTextbox.Text = "0";
			}
		}

		/// <summary>
		/// 宿主抬键事件处理
		/// </summary>
		private void HostTextbox_KeyUp(object sender, KeyEventArgs e)
		{
			if(!CheckValid(lHostTextbox.Text))
			{
				lHostTextbox.Text = "0";
			}
		}

		/// <summary>
		/// 检查是否超过限制
		/// </summary>
		public bool CheckValid(string s)
		{
			if(!Regex.IsMatch(s, ""))
				return false;

			int value = minvalue;
			try
			{
				// int.Parse throws on non-integer or overflowing text, so such text returns false
				// before the range check.
				value = int.Parse(s);	
			}
			catch
			{
				return false;
			}

			if(value < minvalue) return false;

			return (value <= maxvalue);
		}

		/// <summary>
		/// 注册构件，构件需要知道哪个是它的宿主(存放整数值的Textbox)
		/// 注册以后构件才能按照要求工作。
		/// </summary>
		public void Regist(TextBox hostTextbox)
		{
			lHostTextbox = hostTextbox;
			// Pulls the host's current text through strText, so the stored value is validated and
			// the box is rewritten with it.
			strText = lHostTextbox.Text;
			
			lHostTextbox.KeyPress += new KeyPressEventHandler(HostTextbox_KeyPress);
			lHostTextbox.KeyUp +=new KeyEventHandler(HostTextbox_KeyUp);
		}

		/// <summary>
		/// 取消对宿主Textbox的控制
		/// </summary>
		public void UnRegist()
		{
			if(lHostTextbox==null) return;
			lHostTextbox.KeyPress -= new KeyPressEventHandler(HostTextbox_KeyPress);
			lHostTextbox.KeyUp -=new KeyEventHandler(HostTextbox_KeyUp);
			// Clearing the reference stops Number and strText from writing to the old box.
			lHostTextbox = null;
		}

	}
}
