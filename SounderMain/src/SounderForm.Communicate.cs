/*
 * Turns sounder communication into depth and wave data for the form. Four events keep their
 * handlers in private delegate fields and update them without locks, so subscribers can attach
 * from any thread. InitCommunicate and DisposeCommunicate choose the network setup or teardown
 * from the configured sounder mode. Gathered data first goes through AdjustGatherDepths, which may
 * shift element depths depending on the configured version. ProcessGatherData then builds a
 * WaveData, limited to a depth window around fixedDepth when isDepthSynced is set, and stores that
 * window in depthRange.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using HCollector.Controls;
using QUADATIA.TalsaTec.SounderCommunicate;
using SounderAutoControl.AutoControl;
using QUADATIA.TalsaTec.SounderCollection;

namespace SounderMain
{
	public partial class SounderForm : SkinForm
	{
		/// <summary>
		/// Both accessors use a compare-and-swap loop on depthReceivedHandler instead of a lock:
		/// read the list, build a new combined delegate, and publish it only if the field still
		/// holds the value that was read.
		/// </summary>
		public event DepthRecievedHandler DepthRecieved//深度显示相关事件，主要用于历史、海图和误差曲线相关部件
		{
			add
			{
				DepthRecievedHandler current = depthReceivedHandler;
				DepthRecievedHandler previous;
				do
				{
					previous = current;
					DepthRecievedHandler combined = (DepthRecievedHandler)Delegate.Combine(previous, value);
					// CompareExchange returns the value it found; if another thread changed the
					// field in between, that value differs from previous, and the loop retries
					// from it so neither update is lost.
					current = Interlocked.CompareExchange(ref depthReceivedHandler, combined, previous);
				}
				while (current != previous);
			}
			remove
			{
				DepthRecievedHandler current = depthReceivedHandler;
				DepthRecievedHandler previous;
				do
				{
					previous = current;
					// Delegate.Remove drops the last matching entry from the invocation list, and
					// returns the list unchanged if value is not in it.
					DepthRecievedHandler removed = (DepthRecievedHandler)Delegate.Remove(previous, value);
					current = Interlocked.CompareExchange(ref depthReceivedHandler, removed, previous);
				}
				while (current != previous);
			}
		}

		/// <summary>
		/// Same lock-free add and remove pattern as DepthRecieved, applied to
		/// usvDepthReceivedHandler.
		/// </summary>
		public event USVDepthRecievedHandler USVDepthRecieved//发送声速仪深度数据到无人艇
		{
			add
			{
				USVDepthRecievedHandler current = usvDepthReceivedHandler;
				USVDepthRecievedHandler previous;
				do
				{
					previous = current;
					USVDepthRecievedHandler combined = (USVDepthRecievedHandler)Delegate.Combine(previous, value);
					current = Interlocked.CompareExchange(ref usvDepthReceivedHandler, combined, previous);
				}
				while (current != previous);
			}
			remove
			{
				USVDepthRecievedHandler current = usvDepthReceivedHandler;
				USVDepthRecievedHandler previous;
				do
				{
					previous = current;
					USVDepthRecievedHandler removed = (USVDepthRecievedHandler)Delegate.Remove(previous, value);
					current = Interlocked.CompareExchange(ref usvDepthReceivedHandler, removed, previous);
				}
				while (current != previous);
			}
		}

		/// <summary>
		/// Same lock-free pattern, applied to usvCommandListeners.
		/// </summary>
		public event USVCommamdSendHandler USVCommamdSend//发送声速仪指令到无人艇
		{
			add
			{
				USVCommamdSendHandler current = usvCommandListeners;
				USVCommamdSendHandler previous;
				do
				{
					previous = current;
					USVCommamdSendHandler combined = (USVCommamdSendHandler)Delegate.Combine(previous, value);
					current = Interlocked.CompareExchange(ref usvCommandListeners, combined, previous);
				}
				while (current != previous);
			}
			remove
			{
				USVCommamdSendHandler current = usvCommandListeners;
				USVCommamdSendHandler previous;
				do
				{
					previous = current;
					USVCommamdSendHandler removed = (USVCommamdSendHandler)Delegate.Remove(previous, value);
					current = Interlocked.CompareExchange(ref usvCommandListeners, removed, previous);
				}
				while (current != previous);
			}
		}

		/// <summary>
		/// Same lock-free pattern, applied to waveDataListeners.
		/// </summary>
		public event WaveDataSendHandler WaveDataSend
		{
			add
			{
				WaveDataSendHandler current = waveDataListeners;
				WaveDataSendHandler previous;
				do
				{
					previous = current;
					WaveDataSendHandler combined = (WaveDataSendHandler)Delegate.Combine(previous, value);
					current = Interlocked.CompareExchange(ref waveDataListeners, combined, previous);
				}
				while (current != previous);
			}
			remove
			{
				WaveDataSendHandler current = waveDataListeners;
				WaveDataSendHandler previous;
				do
				{
					previous = current;
					WaveDataSendHandler removed = (WaveDataSendHandler)Delegate.Remove(previous, value);
					current = Interlocked.CompareExchange(ref waveDataListeners, removed, previous);
				}
				while (current != previous);
			}
		}

		/// <summary>
		/// 初始化通信控件
		/// </summary>
		protected void InitCommunicate()
		{
			// Hydrography mode sets up the network and DataTrans mode starts worker threads; any
			// other mode starts nothing here.
			switch (GetSounderModel(SounderConfig.SounderSet))
			{
				case SounderModle.Hydrography://测绘模式
					InitializeNetwork();
					break;
				case SounderModle.DataTrans:
					StartWorkerThreads();
					break;
			}

		}

		/// <summary>
		/// 断开通信
		/// </summary>
		protected void DisposeCommunicate()
		{
			// Every mode other than Hydrography takes the else branch, which disposes dfUdpServer
			// and TCPServer when each is non-null.
			if (GetSounderModel(SounderConfig.SounderSet) == SounderModle.Hydrography)
			{
				if (udpServer != null)
				{
					DisposeSounderUdp(udpServer);
				}
			}
			else
			{
				if (dfUdpServer != null)
					DisposeDFSounderUdp(dfUdpServer);
				if (TCPServer != null)
					DisposeDFSounderTcp(TCPServer);
			}
		}

		/// <summary>
		/// 处理电池电压数据
		/// </summary>
		/// <param name="data"></param>
		protected void ProcessPowerData(VoltageData data)
		{
			// Voltage data is handed straight to GetSounderMark.
			GetSounderMark(data);
		}

		protected WaveData ProcessGatherData(GatherData data)
		{
			WaveData wave = null;

			// With depth synced, the wave is limited to fixedDepth plus or minus the manual space,
			// scaled by 100. For example, fixedDepth 10 and manual space 200 give min (10-2)*100 =
			// 800 and max (10+2)*100 = 1200.
			if (isDepthSynced)
			{
				double maxDepth = (fixedDepth + GetManualSpace(SounderConfig.SounderSet) / 100d) * 100d;
				double minDepth = (fixedDepth - GetManualSpace(SounderConfig.SounderSet) / 100d) * 100d;
				depthRange = new Range(minDepth, maxDepth);
				// depthRange is a field, so the last computed window stays available to other
				// members of the form.
				wave = (WaveData)GetWaveDataWithRange(autoMain, AdjustGatherDepths(data), depthRange);
			}
			else
			{
				wave = (WaveData)GetWaveData2(autoMain, AdjustGatherDepths(data));
			}

			// wave is passed by ref, so the returned object is whatever SetOtherParamsFromData
			// leaves in it.
			SetOtherParamsFromData(data, ref wave);

			return wave;
		}

		private GatherData AdjustGatherDepths(GatherData data)
		{
			// The offset depends on the device type and on which resource entry matches the
			// configured version. The first match in each branch, or no match at all, leaves the
			// data unchanged.
			bool needOffset = false;

			if (SounderConfig.SounderSet.DeviceType == DeviceType.DualFrequency)
			{
				if (IsStringEqual(GetSounderVersion(SounderConfig.SounderSet), GetResourceString(1856)))
				{
					needOffset = false;
				}
				else if (IsStringEqual(GetSounderVersion(SounderConfig.SounderSet), GetResourceString(1874))
					|| IsStringEqual(GetSounderVersion(SounderConfig.SounderSet), GetResourceString(1892))
					|| IsStringEqual(GetSounderVersion(SounderConfig.SounderSet), GetResourceString(1910))
					|| IsStringEqual(GetSounderVersion(SounderConfig.SounderSet), GetResourceString(1928))
					|| IsStringEqual(GetSounderVersion(SounderConfig.SounderSet), GetResourceString(1946))
					|| IsStringEqual(GetSounderVersion(SounderConfig.SounderSet), GetResourceString(1964))
					|| IsStringEqual(GetSounderVersion(SounderConfig.SounderSet), GetResourceString(1982)))
				{
					needOffset = true;
				}
			}
			else
			{
				if (IsStringEqual(GetSounderVersion(SounderConfig.SounderSet), GetResourceString(1892)))
				{
					needOffset = false;
				}
				else if (IsStringEqual(GetSounderVersion(SounderConfig.SounderSet), GetResourceString(1910))
					|| IsStringEqual(GetSounderVersion(SounderConfig.SounderSet), GetResourceString(1928))
					|| IsStringEqual(GetSounderVersion(SounderConfig.SounderSet), GetResourceString(1946))
					|| IsStringEqual(GetSounderVersion(SounderConfig.SounderSet), GetResourceString(1964))
					|| IsStringEqual(GetSounderVersion(SounderConfig.SounderSet), GetResourceString(1982)))
				{
					needOffset = true;
				}
			}

			if (!needOffset)
				return data;

			// The elements are changed in place, and the same data object is returned.
			GatherDataElement[] elements = (GatherDataElement[])GetGatherData(data);
			for (int i = 0; i < elements.Length; i++)
			{
				// An element whose Depth equals its 1-based position is left alone, and every
				// other one gains 10. For example, index 0 with depth 1 stays 1, while index 1
				// with depth 5 becomes 15.
				if (elements[i].Depth != i + 1)
				{
					elements[i].Depth += 10;
				}
			}

			return data;
		}
	}
}
