/*
 * Talks to a weighing scale over a serial port, sending fixed command frames and decoding the
 * frames the scale sends back. Initialize opens the port and hooks DataReceived, whose handler
 * feeds each byte to a state machine. That machine rebuilds frames from a two-byte header, mask,
 * type, length, data and, except for weight frames, a checksum. Weight frames update the cached
 * state, weight and tare that GetStateWeightTare hands out. Checksum-verified replies set the zero
 * and tare response fields and release the wait handle on which Zero, Tare and GetTare block after
 * sending their command.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace TalriFen.Scales
{
    class TScale : Scale
    {
        #region 实现接口
        public static List<string> GetAllScales()
        {
            List<string> scaleList = new List<string>();
            scaleList.Add("Scale1");

            return scaleList;
        }

        /// <summary>
        /// scaleNo is ignored; every caller shares one lazily created instance.
        /// </summary>
        public static TScale GetScale(int scaleNo)
        {
            if (_scale1 == null)
            {
                _scale1 = new TScale();
            }

            return _scale1;
        }

        /// <summary>
        /// 错误代码
        /// </summary>
        public override int ResultCode
        {
            get { return _resultCode; }
        }
        /// <summary>
        /// 完整错误代码
        /// </summary>
        public override int ResultCodeExtended
        {
            get { return 0; }
        }
        /// <summary>
        /// 错误信息
        /// </summary>
        public override string ErrorString
        {
            get { return ""; }
        }

        /// <summary>
        /// 批量获取信息
        /// </summary>
        public override int GetStateWeightTare(out int state, out double weight, out double tare)
        {
            // Only cached values from the most recent frames are returned. No command is sent, and
            // the result is always 0.
            state = _state;
            weight = _weight;
            tare = _tare;

            return _resultCode = 0;
        }

        /// <summary>
        /// 去皮
        /// </summary>
        public override int Tare()
        {
            SendCommand(TARE_CMD);

            // Returns the code recorded by the last tare reply: 0 on success, otherwise the error
            // byte plus 1, or NO_REPLY when no reply came in time.
            return _tareRespoines;
        }

        /// <summary>
        /// 获取皮重
        /// </summary>
        /// <param name="tare">皮重</param>
        public override int GetTare(out double tare)
        {
            // The return value is 0 in every case, whether a reply came or not.
            SendCommand(GET_TARE_CMD);
            // _tare holds whatever the reply handler stored before WaitOne returned; if the port
            // is closed or no reply comes in time, the old value is returned unchanged.
            tare = _tare;

            return 0;
        }

        /// <summary>
        /// 置零
        /// </summary>
        public override int Zero()
        {
            // Blocks for up to REPLY_TIMEOUT ms, and the returned code follows the same scheme as
            // Tare.
            SendCommand(ZERO_CMD);

            return _zeroRespones;
        }

        /// <summary>
        /// 发送指令
        /// </summary>
        private void SendCommand(object cmd)
        {
            byte[] cmdInfo = cmd as Byte[];

            // When the port is missing or closed, nothing is sent and the response fields keep
            // their previous values.
            if (_scalePort != null && _scalePort.IsOpen)
            {
                // Reset before writing, so that a late reply to an earlier, timed-out command
                // cannot satisfy this wait.
                _waitHandle.Reset();
                _scalePort.Write(cmdInfo, 0, cmdInfo.Length);
                // Waits until ProcessResponse sets the handle after a checksum-verified reply.
                // Weight frames never set it, so a reply lost or corrupt past the timeout is
                // reported as a failed zero or tare.
                if (!_waitHandle.WaitOne(REPLY_TIMEOUT))
                {
                    // Both response fields are set to NO_REPLY, whichever command timed out.
                    _zeroRespones = _tareRespoines = NO_REPLY;
                }
            }
        }

        /// <summary>
        /// Initialize
        /// </summary>
        public override int Initialize()
        {
            if (_scalePort == null)
            {
                // The port is built once, on COM1 at 9600 baud, 8 data bits, no parity and one
                // stop bit. Because the handler is attached inside this check, it is subscribed
                // once per port object. After Close discards an open port, the next Initialize
                // builds and subscribes a fresh one.
                _scalePort = new SerialPort("com1", 9600, Parity.None, 8, StopBits.One);
                // DataReceived is raised only once at least RECV_BUFFER_SIZE (120) bytes are
                // waiting, so bytes reach the parser in batches.
                _scalePort.ReceivedBytesThreshold = RECV_BUFFER_SIZE;

                _scalePort.DataReceived += new SerialDataReceivedEventHandler(_scalePort_DataReceived);
            }

            if (!_scalePort.IsOpen)
            {
                _scalePort.Open();
            }

            return _resultCode = 0;
        }

        /// <summary>
        /// 接收处理过程
        /// </summary>
        private void _scalePort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // SerialPort raises this on its own thread, not the one blocked in SendCommand, which
            // is why replies are handed back through _waitHandle.
            byte[] buf_recv = new Byte[RECV_BUFFER_SIZE];
            // Only the bytes that Read returned go to the parser.
            int count = _scalePort.Read(buf_recv, 0, RECV_BUFFER_SIZE);
            Array.Resize(ref buf_recv, count);

            ProcessScalePortData(buf_recv);
        }

        /// <summary>
        /// 处理接收到的数据
        /// </summary>
        private void ProcessScalePortData(byte[] recData)
        {
            // Bytes are parsed one at a time and appended to _record, so a frame may span several
            // reads; parser state lives in fields between calls.
            foreach (byte data in recData)
            {
                _record.Add(data);
                switch (_curSegment)
                {
                    case DataSegment.HEADER://检查报头(两个字节)
                        // The last two bytes received form _head, since the ushort cast drops
                        // older bits. Until they equal HEAD, continue moves to the next byte
                        // without leaving HEADER.
                        _head = (ushort)((_head << 8) + data);
                        if (HEAD != _head)
                        {
                            continue;
                        }

                        // Keeps only the two header bytes, discarding everything before them,
                        // including the previous frame.
                        _record.RemoveRange(0, _record.Count - 2);
                        _curSegment = DataSegment.BITMASK;
                        break;

                    case DataSegment.BITMASK://保存位掩码(一个字节)
                        _bitmask = data;
                        _curSegment = DataSegment.TYPE;
                        break;

                    case DataSegment.TYPE://保存数据类型(一个字节)
                        _type = data;
                        _curSegment = DataSegment.LENGTH;
                        break;

                    case DataSegment.LENGTH://保存数据长度(一个字节)
                        _dataLength = data;
                        // A zero length skips the data stage and goes straight to the checksum.
                        _curSegment = 0 == _dataLength ? DataSegment.CHECK_SUM : DataSegment.VALUE;
                        break;

                    case DataSegment.VALUE://保存数据域(0~n字节)
                        //数据已经接收完毕,保存数据到缓冲区
                        if (_dataLength != (_record.Count - REC_DESC_PART_LEN))
                        {
                            // Data is complete once _record holds the 5 descriptor bytes plus
                            // _dataLength. For length 3 that is 8 bytes, and until then each byte
                            // just accumulates.
                            continue;
                        }

                        //处理称重数据
                        if ((byte)DataType.WT == _type)
                        {
                            ParseWeightData(_record);
                        }

                        // Weight frames carry no checksum and return straight to header search;
                        // other types go on to read two checksum bytes.
                        _curSegment = (byte)DataType.WT == _type ? DataSegment.HEADER : DataSegment.CHECK_SUM;
                        break;

                    case DataSegment.CHECK_SUM://保存校验和(两个字节)
                        //数据接收完毕:校验数据
                        if (_dataLength == (_record.Count - (REC_DESC_PART_LEN + CRC_PART_LEN)))//_record数据+报头和长度等尾部信息
                        {
                            // Reached once _record holds the descriptor, the data and two checksum
                            // bytes, for example 5 + 1 + 2 = 8 for a one-byte reply. The last two
                            // bytes form the received checksum, high byte first, and the CRC
                            // covers everything before them, header included.
                            ushort recCRC = (ushort)((_record[_record.Count - 2] << 8) | _record[_record.Count - 1]);	//接受的校验和数据
                            byte[] msg = _record.ToArray();

                            if (recCRC == CalculateCRC(msg, (ushort)(_record.Count - 2)))	//计算校验和数据
                            {
                                ProcessResponse(_record, _type);	//处理其它数据
                            }

                            // The parser returns to header search whether or not the checksum
                            // matched.
                            _curSegment = DataSegment.HEADER;
                        }
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 处理重量信息
        /// </summary>
        private void ParseWeightData(List<byte> record)
        {
            // The payload is everything after the 5 descriptor bytes, decoded with the system
            // default code page.
            byte[] weightInfoBuff = new byte[record.Count - REC_DESC_PART_LEN];

            record.CopyTo(REC_DESC_PART_LEN, weightInfoBuff, 0, weightInfoBuff.Length);
            String wtInfo = Encoding.Default.GetString(weightInfoBuff);

            // Status is worked out first because it decides whether the weight is re-read. States
            // 2 and 5, or text of 12 characters or fewer, keep the previous weight. Otherwise the
            // six characters after the first colon are kept with every non-digit removed, so
            // 01.250 parses as 1250. With no colon, the six characters start at position 0.
            _state = ParseStatus(wtInfo);

            //截取W:后的数据为称重信息
            int index = wtInfo.IndexOf(':') + 1;

            //如果去掉多余的0后，长度大于6就肯定不是有效的重量数据
            _weight = (2 != _state && 5 != _state) && wtInfo.Length > 12 ?
                double.Parse(Regex.Replace(wtInfo.Substring(index, 6), "[^\\d]*", "")) : _weight;

            // A gross flag anywhere in the text resets the cached tare to 0, and a weight of 0
            // overrides the parsed status with ZeroWeight.
            _tare = wtInfo.IndexOf(GROSS_FLAG) >= 0 ? 0 : _tare;
            _state = 0 == _weight ? (int)FilterResult.ZeroWeight : _state;
        }

        /// <summary>
        /// 解析当前重量状态
        /// </summary>
        /// <param name="wtInfo"></param>
        private int ParseStatus(String wtInfo)
        {
            // OK is kept when none of the four flags appears.
            int resultCode = (int)FilterResult.OK;
            // The checks run in priority order: underload, then overload, then stable, then
            // unstable. A flag counts at any position, index 0 included.
            if (wtInfo.IndexOf(UNDER_FLOW_FLAG) >= 0)
            {
                resultCode = (int)FilterResult.Underload;
            }
            else if (wtInfo.IndexOf(OVER_FLOW_FLAG) >= 0)
            {
                resultCode = (int)FilterResult.Overload;
            }
            else if (wtInfo.IndexOf(STABLE) >= 0)
            {
                resultCode = (int)FilterResult.Stable;
            }
            else if ((wtInfo.IndexOf(UNSTABLE) >= 0))
            {
                resultCode = (int)FilterResult.Unstable;
            }

            return resultCode;
        }

        /// <summary>
        /// 获取crc值
        /// </summary>
        private static ushort CalculateCRC(byte[] msg, ushort len)
        {
            // This is a bitwise CRC-16, most significant bit first, with polynomial CHECK_BIT
            // (0x1021) and initial value 0. Each byte is shifted into the high half, and the
            // signed cast tests the top bit of crc XOR data to decide whether to apply the
            // polynomial.
            ushort crc = 0;

            for (ushort i = 0; i < len; ++i)
            {
                ushort temp = (ushort)(msg[i] << 8);

                for (ushort j = 0; j < 8; j++)
                {
                    if ((short)(crc ^ temp) >= 0)
                    {
                        crc <<= 1;
                    }
                    else
                    {
                        crc = (ushort)((crc << 1) ^ CHECK_BIT);
                    }

                    temp <<= 1;
                }
            }

            return crc;
        }

        /// <summary>
        /// 处理情况应答
        /// </summary>
        private void ProcessResponse(List<byte> dataList, byte _type)
        {
            // Offset 4 is the length byte and offset 2 the mask byte of the 5-byte descriptor.
            byte dataLen = dataList[REC_DESC_PART_LEN - 1];
            byte maskInfo = dataList[EROR_FLAG_POS];
            byte[] buff = new byte[dataLen];
            //去除报头信息(5)CRC信息(2)，例如01 00 .... E5E7
            dataList.CopyTo(REC_DESC_PART_LEN, buff, 0, buff.Length);

            //接收到的是置零指令
            if ((byte)DataType.ZERO == _type)
            {
                // A one-byte reply whose mask equals EROR_FLAG stores that byte plus 1, so error
                // byte 2 becomes 3; any other reply stores 0 for success. The byte cast wraps 255
                // + 1 to 0.
                _zeroRespones = dataLen == 1 && EROR_FLAG == maskInfo ? (byte)(buff[0] + 1) : (byte)0;
            }

            //接收到的是去皮指令
            if ((byte)DataType.TARE == _type)
            {
                _tareRespoines = dataLen == 1 && EROR_FLAG == maskInfo ? (byte)(buff[0] + 1) : (byte)0;

                //返回的数据只有:0:皮重置零成功
                if (0 == _tareRespoines)
                {
                    String recInfo = Encoding.Default.GetString(buff);
                    // Success toggles the cached tare. If it was 0, the first seven characters of
                    // the reply are parsed with invariant culture; otherwise it is cleared to 0.
                    _tare = (0 == _tare) ? double.Parse(recInfo.Substring(0, 7), CultureInfo.InvariantCulture) : 0;
                }
            }

            // Set for every checksum-verified frame that is not a weight frame, whatever its type,
            // which releases SendCommand.
            _waitHandle.Set();
        }

        /// <summary>
        /// Close
        /// </summary>
        public override int Close()
        {
            if (null != _scalePort && _scalePort.IsOpen)
            {
                // The port is dropped only if it was open; a closed but existing port is kept for
                // the next Initialize.
                _scalePort.Close();
                _scalePort = null;
            }

            return _resultCode = 0;
        }
        #endregion

        #region 辅助方法
        private enum DataSegment	//响应数据结构
        {
            HEADER = 0,
            BITMASK,
            TYPE,
            LENGTH,
            VALUE,
            CHECK_SUM,
        }

        private enum DataType//状态类型
        {
            WT = 2,
            ZERO = 3,
            TARE = 4,
        }

        /// <summary>
        /// These are complete command frames, checksum included, and SendCommand writes them as
        /// they are.
        /// </summary>
        private readonly byte[] ZERO_CMD = { 0xA8, 0xFF, 0x80, 0x03, 0x01, 0x00, 0x01, 0x9C }; //置零指令
        private readonly byte[] TARE_CMD = { 0xA8, 0xFF, 0x80, 0x04, 0x01, 0x00, 0x84, 0x0C }; //去皮指令
        private readonly byte[] GET_TARE_CMD = { 0xA8, 0xFF, 0x80, 0x04, 0x01, 0x03, 0xB4, 0x6F }; //获取皮重
        #endregion

        #region 成员变量
        private const int RECV_BUFFER_SIZE = 120; //重量接收字符缓冲区长度
        private const int REPLY_TIMEOUT = 3000; //应答等待毫秒数
        private const byte NO_REPLY = 0xFF; //无应答时的置零、去皮结果
        /// <summary>
        /// Two header bytes plus the mask, type and length bytes.
        /// </summary>
        private const byte REC_DESC_PART_LEN = 5; //描述部分长度
        private const byte CRC_PART_LEN = 2; //校验部分长度
        private const byte EROR_FLAG = 0xC0;		//错误状态标志
        private const byte EROR_FLAG_POS = 2;		//错误状态标志位置
        private const ushort CHECK_BIT = 0x1021;	//校验多项式
        private const ushort HEAD = 0xA8FE;		//响应数据头
        private const string UNDER_FLOW_FLAG = "UL";	//欠载标志
        private const string OVER_FLOW_FLAG = "OL";		//过载标志
        private const string STABLE = "ST";			//平衡表示
        private const string UNSTABLE = "US";			//不平衡表示
        private const string GROSS_FLAG = "GS";		//毛重表示
        private static TScale _scale1 = null;
        /// <summary>
        /// Null until Initialize runs, and null again after Close shuts an open port.
        /// </summary>
        private SerialPort _scalePort = null;

        /// <summary>
        /// 秤的状态
        /// </summary>
        private int _state = 0;

        /// <summary>
        /// 重量
        /// </summary>
        private double _weight = 0;

        /// <summary>
        /// 皮重
        /// </summary>
        private double _tare = 0;

        /// <summary>
        /// 数据段
        /// </summary>
        private DataSegment _curSegment = DataSegment.HEADER;

        /// <summary>
        /// 记录数据
        /// </summary>
        private static List<byte> _record = new List<byte>();

        /// <summary>
        /// 报头
        /// </summary>
        private ushort _head = 0x0;

        /// <summary>
        /// 位掩码
        /// </summary>
        private byte _bitmask = 0x0;

        /// <summary>
        /// 响应数据种类
        /// </summary>
        private byte _type = 0x00;

        /// <summary>
        /// 数据域长度
        /// </summary>
        private byte _dataLength = 0x0;

        /// <summary>
        /// 置零响应
        /// </summary>
        public byte _zeroRespones = 0x0;

        /// <summary>
        /// 去皮响应
        /// </summary>
        public byte _tareRespoines = 0x0;

        /// <summary>
        /// 返回码
        /// </summary>
        private int _resultCode = 0;

        /// <summary>
        /// 发送、接收等待锁
        /// </summary>
        private EventWaitHandle _waitHandle = new AutoResetEvent(false);

        #endregion
    }
}
