/*
 * Describes one DI5 model instance of a DI-series device, identified by the model code given at
 * construction. The constructor builds its recording parameters, and fixed properties supply its
 * communication defaults and capabilities. ValidateModelBeforeComm opens the port, sends one scan
 * command built from a fresh scanner, and compares the model code the device reports with
 * ModelCode. GetData builds a single device tree node with one child per configuration section,
 * adding the transmission and external-input sections only when the model has those options, and
 * wraps the tree in a ConfigDataSet.
 */
using NorroRio.Communication;
using NorroRio.ProjectARC.DISeries.Param;
using NorroRio.ProjectARC.Configure;
using NorroRio.ProjectARC.Configure.ConfigDataSet;
using NorroRio.ProjectARC.Controls.ThreeStateTreeView;
using NorroRio.ProjectARC.Recorder;
using NorroRio.ProjectARC.Recorder.Recording;
using NorroRio.ProjectARC.DISeries.Model;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace NorroRio.ProjectARC.DISeries
{
	public partial class DI5Device : IConfigure, IRecorder, IDevice
	{
		#region コンストラクタ
		public DI5Device(string modelCode)
		{
			ModelCode = modelCode;
			// The parameter fields are readonly, so they can only be assigned here or in an
			// initializer. Each one is created once per instance.
			this.PvDecimalPlaceParam = this.CreatePvDecimalPlaceParam();
			this.PvStatusParam = this.CreatePvStatusParam();
			this.Alarm1StatusParam = this.CreateAlarm1StatusParam();
			this.Alarm2StatusParam = this.CreateAlarm2StatusParam();
			this.Alarm3StatusParam = this.CreateAlarm3StatusParam();
			this.Alarm4StatusParam = this.CreateAlarm4StatusParam();
			this.Alarm1Param = this.CreateAlarm1Param();
			this.Alarm2Param = this.CreateAlarm2Param();
			this.Alarm3Param = this.CreateAlarm3Param();
			this.Alarm4Param = this.CreateAlarm4Param();
			this.PvParam = this.CreatePvParam();
			this.MaxParam = this.CreateMaxParam();
			this.MinParam = this.CreateMinParam();
		}

		#endregion // コンストラクタ



		#region 定数
		const int HorizontalLineAdjustValue = 3;
		const int RowHeight = 16;
		const int Header1Width = 55;
		const int Header2Width = 250;
		const int ValueWidth = 550;
		#endregion // 定数



		#region private変数
		/// <summary>
		/// レンジ種類設定の変更を監視するセル
		/// </summary>
		ConfigDataCell<RangeKind> _rangeKindCell;
		/// <summary>
		/// リニヤスケール小数点位置設定の変更を監視するセル
		/// </summary>
		ConfigDataCell<decimal> _linearScaleDecimalPlaceCell;
		int _currentTableTop;
		int _leftBase;
		int _verticalLineBase;
		int _printColumnCount;
		ConfigDataSet _dataSet;
		#endregion // private変数



		#region 記録パラメータ
		protected readonly ParameterInfo PvDecimalPlaceParam;
		protected readonly ParameterInfo PvStatusParam;
		public readonly ParameterInfo PvParam;
		public readonly ParameterInfo MaxParam;
		public readonly ParameterInfo MinParam;
		protected readonly AlarmParameterInfo Alarm1Param;
		protected readonly AlarmParameterInfo Alarm2Param;
		protected readonly AlarmParameterInfo Alarm3Param;
		protected readonly AlarmParameterInfo Alarm4Param;
		protected readonly AlarmStatusParameterInfo Alarm1StatusParam;
		protected readonly AlarmStatusParameterInfo Alarm2StatusParam;
		protected readonly AlarmStatusParameterInfo Alarm3StatusParam;
		protected readonly AlarmStatusParameterInfo Alarm4StatusParam;
		#endregion // 記録パラメータ



		#region プロパティ

		public Icon Icon
		{
			get { return SystemIcons.Application; }
		}
		/// <summary>型式</summary>
		public string ModelCode
		{
			get;
			private set;
		}

		/// <summary>製品名</summary>
		public string DeviceName
		{
			get { return DI5SeriesDeviceFactory.DI5Name; }
		}
		/// <summary>表示名</summary>
		public string DisplayName
		{
			// Starts as null until a caller assigns it.
			get;
			set;
		}


		/// <summary>デバイスタイプ</summary>
		public DeviceType DeviceType
		{
			get { return DeviceType.DI; }
		}
		/// <summary>通信タイプ</summary>
		public DeviceCommType SupportedCommunication
		{
			get { return DeviceCommType.RS485; }
		}
		/// <summary>リトライ回数</summary>
		public int DefaultRetryCount
		{
			get { return 3; }
		}
		/// <summary>通信抗タイムアウト</summary>
		public int DefaultTimeout
		{
			get { return 2000; }
		}
		/// <summary>コマンド間待ち時間</summary>
		public int DefaultCommandInterval
		{
			get { return 0; }
		}
		/// <summary>送受信遅延時間</summary>
		public int DefaultDeviceDelay
		{
			get { return 0; }
		}
		/// <summary>アップデート周期</summary>
		public int DefaultUpdateCycle
		{
			get { return 1000; }
		}

		public bool CanParameterConfig
		{
			get { return true; }
		}
		public bool HasWebSite
		{
			get { return false; }
		}
		public bool HasFTPServer
		{
			get { return false; }
		}
		/// <summary>
		/// Returns a new scanner on each call, so ValidateModelBeforeComm never shares scan state
		/// with other callers.
		/// </summary>
		public IScanable CreateScanable()
		{
			return new DI5Scan();
		}

		/// <summary>記録用アナログ読み取り書き込みファンクション</summary>
		protected readonly DeviceFunction[] _analogReadWriteFunctions = 
		{
			DeviceFunction.ReadAnalogHoldingRegister,
			DeviceFunction.ReadWriteAnalogHoldingRegister,
			DeviceFunction.WriteAnalogHoldingRegisters
		};

		public ExpandedAlarm ExpandedAlarm
		{
			// Derived from ModelCode through GetExpandedAlarm on every read rather than being
			// cached. The same holds for the three option properties below.
			get { return GetExpandedAlarm(ModelCode).Value; }
		}

		public SensorPowerSupply SensorPowerSupply
		{
			get { return GetSensorPowerSupply(ModelCode).Value; }
		}

		public ComInterface ComInterface
		{
			get { return GetComInterface(ModelCode).Value; }
		}

		public TransmissionSignal TransmissionSignal
		{
			get { return GetTransmissionSignal(ModelCode).Value; }
		}

		/// <summary>
		/// These sequences start empty rather than null, so code that enumerates them before they
		/// are assigned sees no cells instead of a null reference.
		/// </summary>
		IEnumerable<ConfigDataCell<AlarmMode>> _alarmModeCells = Enumerable.Empty<ConfigDataCell<AlarmMode>>();

		IEnumerable<ConfigDataCell<decimal>> _runningParameterCells = Enumerable.Empty<ConfigDataCell<decimal>>();
		IEnumerable<ConfigDataCell<decimal>> _alarmConfigCells = Enumerable.Empty<ConfigDataCell<decimal>>();
		IEnumerable<IConfigDataCell> _syncInputParameterCells = Enumerable.Empty<IConfigDataCell>();
		IEnumerable<IConfigDataCell> _syncAlarmModeCells = Enumerable.Empty<IConfigDataCell>();

		/// <summary>
		/// Fixed at 13 entries.
		/// </summary>
		bool[] _writeList = new bool[13];

		#endregion // プロパティ
		#region メソッド

		public bool HasExpandedAlarm()
		{
			// Each call re-derives ExpandedAlarm from ModelCode.
			return ExpandedAlarm.HasExpandedAlarm();
		}
		public bool HasExternalInput()
		{
			return ExpandedAlarm.HasExternalInput();
		}
		public bool HasTransmissionSignal()
		{
			return TransmissionSignal.HasTransmissionSignal();
		}

		public bool IsEnableConfigure
		{
			get { return true; }
		}

		/// <summary>
		/// 通信開始前に機種制限を行い、型式を取得します。
		/// </summary>
		/// <param name="com">通信クラス</param>
		/// <param name="slaveAddress">DI/DRのスレーブアドレス</param>
		/// <param name="model">センサの型式</param>
		/// <returns>機種制限で選択した機種と接続機種の型式が一致した場合はtrue、一致しない場合はfalseを返します。</returns>
		public bool ValidateModelBeforeComm(ICommunication com, byte slaveAddress, out string model)
		{
			var scanable = CreateScanable();
			// Builds one CommandCode for each consecutive reference number starting at
			// ReferenceNo, each with the same Data. For example, ReferenceNo 100 and ReadCount 3
			// give codes 100, 101 and 102.
			var ccs = Enumerable.Range(scanable.ScanCommand.ReferenceNo, scanable.ReadCount).Select(r => new CommandCode(r, scanable.ScanCommand.Data));
			// Only the first command the builder produces is sent.
			var cmd = CommandBuilder.CreateCommand(slaveAddress, scanable.Function, ccs).FirstOrDefault();

			try
			{
				// The port is opened only if it is not already open. However, the finally block
				// closes it whenever it is open on exit, including when it was open before the
				// call. Callers that need the port afterward must reopen it.
				if (!com.IsOpen) com.Open();

				var oRes = com.CommProcess(cmd, 13);

				// ValidateScanReceive sets model even when the reply fails validation, so the out
				// value is assigned on every normal return.
				var isValid = scanable.ValidateScanReceive(oRes, out model);

				// An invalid reply yields false without comparing. Otherwise the result is an
				// ordinal, case-sensitive comparison of the reported model with ModelCode.
				return isValid ? this.ModelCode.Equals(model) : false;
			}
			finally
			{
				if (com.IsOpen) com.Close();
			}
		}

		public ConfigDataSet GetData()
		{
			// The root node is labeled with the product name, and every section hangs directly
			// under it.
			var deviceNode = new ThreeTreeNode(DeviceName);

			// Sections are added in a fixed order, and that order is the order in which the
			// children appear in the tree.
			var runningInfomationNode = new ThreeTreeNode(Properties.Resources.DI5_TreeNode_RunningInfomation);
			runningInfomationNode.Item = CreateRunningInfomationTable();
			deviceNode.Nodes.Add(runningInfomationNode);

			var alarmConfigNode = new ThreeTreeNode(Properties.Resources.DI5_TreeNode_AlarmConfig);
			alarmConfigNode.Item = CreateAlarmConfigTable();
			deviceNode.Nodes.Add(alarmConfigNode);

			var inputParameterNode = new ThreeTreeNode(Properties.Resources.DI5_TreeNode_InputParameter);
			inputParameterNode.Item = CreateInputParameterTable();
			deviceNode.Nodes.Add(inputParameterNode);

			var alarmParameterNode = new ThreeTreeNode(Properties.Resources.DI5_TreeNode_AlarmParameter);
			alarmParameterNode.Item = CreateAlarmParameterTable();
			deviceNode.Nodes.Add(alarmParameterNode);

			// The transmission section appears only for models whose TransmissionSignal reports
			// one. Otherwise this node is left out entirely rather than added empty.
			if (HasTransmissionSignal())
			{
				var transmissionParameterNode = new ThreeTreeNode(Properties.Resources.DI5_TreeNode_TransmissionParameter);
				transmissionParameterNode.Item = CreateTransmissionParameterTable();
				deviceNode.Nodes.Add(transmissionParameterNode);
			}

			// The external-input section appears only when ExpandedAlarm reports an external
			// input.
			if (HasExternalInput())
			{
				var externalInputParameterNode = new ThreeTreeNode(Properties.Resources.DI5_TreeNode_ExternalInputParameter);
				externalInputParameterNode.Item = CreateExternalInputParameterTable();
				deviceNode.Nodes.Add(externalInputParameterNode);
			}

			var displayConfigNode = new ThreeTreeNode(Properties.Resources.DI5_TreeNode_DisplayConfig);
			displayConfigNode.Item = CreateDisplayConfigTable();
			deviceNode.Nodes.Add(displayConfigNode);

			var systemParameterNode = new ThreeTreeNode(Properties.Resources.DI5_TreeNode_SystemParameter);
			systemParameterNode.Item = CreateSystemParameterTable();
			deviceNode.Nodes.Add(systemParameterNode);

			// The set carries ModelCode and DeviceName along with the single root node built
			// above.
			return new ConfigDataSet(ModelCode, DeviceName, new[] { deviceNode });
		}

		#endregion // メソッド
	}
}
