using System;
using System.Runtime.InteropServices;

namespace Syretec.Meter
{
    /// <summary>
    /// Holds the Platform Invoke declarations for the vendor meter library. Every entry point
    /// returns a uint status code that callers must check. The index argument selects a channel
    /// context, which one of the Create...ChannelContext calls sets up. The Spodes... and
    /// Mercury... calls all reach the meter through that same index.
    /// </summary>
    internal static class NativeInterface
    {
        /// <summary>
        /// The loader resolves this file name on the first call into any entry point, not when the
        /// class loads. If the library is missing, a DllNotFoundException is thrown at that first
        /// call. Renaming the file breaks every declaration at once.
        /// </summary>
        private const string DLL = "Syretec.Factory.MeterClients.dll";

        /// <summary>
        /// The runtime marshals the read and write delegates as native function pointers. Any
        /// pointer the native side stores stays valid only while the managed delegate instances are
        /// alive. The caller must therefore keep both delegates referenced for as long as the
        /// channel at this index is in use. Otherwise the garbage collector can reclaim them and a
        /// later callback will jump into freed code.
        /// </summary>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint CreateCallbackChannelContext(uint index, DataTransfer read, DataTransfer write);

        /// <summary>
        /// Takes no channel index, so it acts on the library as a whole rather than on one channel.
        /// The declared Cdecl convention must match the export. On a 32-bit process a mismatch
        /// corrupts the stack after the call returns.
        /// </summary>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint Init();

        /// <summary>
        /// No CharSet is set, so the port name is marshaled as an ANSI string. Characters outside
        /// the current ANSI code page may not reach the native side intact. This index must match
        /// the one later passed to CloseSerialChannelContext and to the protocol calls.
        /// </summary>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint CreateSerialChannelContext(uint index, string portName);

        /// <summary>
        /// Expects the same index that CreateSerialChannelContext was given. It releases only the
        /// serial context created for that index.
        /// </summary>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint CloseSerialChannelContext(uint index);

        /// <summary>
        /// The state is declared as byte rather than bool, so the exact one-byte value reaches the
        /// native side. A bool parameter would be marshaled by default as a four-byte Win32 BOOL.
        /// </summary>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SerialSetDTR(uint index, byte state);

        /// <summary>
        /// Like SerialSetDTR, this passes the line state as a single byte by value, so no
        /// bool-to-BOOL widening takes place.
        /// </summary>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SerialSetRTS(uint index, byte state);

        /// <summary>
        /// Поиск и определение регистров устройства
        /// </summary>
        /// <param name="index"> Индекс интерфейса для работы с прибором учета</param>
        /// <param name="found">Опрос отключен, ответ не получен, обнаружен</param>
        /// <param name="addr">Адрес устройства</param>
        /// <param name="serial">Серийный номер</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint DetectMeter(uint index, ref int found, ref byte addr, IntPtr serial);

        /// <summary>
        /// Инициализация класса SpodesClient.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="addr">Адрес устройства. По умолчанию 16.</param>
        /// <param name="readTimeotMSec">Таймаут осуществление чтения в миллисекундах. По умолчанию 1.500 (1.5 секунды).</param>
        /// <param name="frameTimeoutMSec">Таймаут фрейма в миллисекундах. По умолчанию 5.000 (5 секунд).</param>
        /// <param name="baudRate">Скорость работы интерфейса. По умолчанию 9.600 (9600 бод).</param>
        /// <param name="password">Пароль (ASCII).</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesCreate(
            uint index,
            ushort addr,
            int readTimeotMSec,
            int frameTimeoutMSec,
            uint baudRate,
            string password);

        /// <summary>
        /// Разрушает ранее созданный экземпляр класса SpodesClient 
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesDestroy(uint index);

        /// <summary>
        /// Чтение серийного номера клиента.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="serialNumber">Cерийный номер счетчика электрической энергии.</param>
        /// <param name="serialSize">Размер буфера serialNumber</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadSerialNumber(uint index, IntPtr serialNumber, int serialSize);

        /// <summary>
        /// Чтение логического имени (LDN) прибора учета.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="serial">Буфер с логическим именем (LDN) прибора учета.</param>
        /// <param name="size">Размер буфера serial.</param>
        /// <param name="readed">Количество прочитанных байт.</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadLogicalName(uint index, IntPtr serial, int size, ref uint readed);

        /// <summary>
        /// Чтение идентификационных данных версии встроенного программного обеспечения.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="id">Идентификатор версии встроенного программного обеспечения</param>
        /// <param name="size1">Размер буфера id</param>
        /// <param name="version">Версия встроенного программного обеспечения</param>
        /// <param name="size2">Размер буфера version</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadVersion(uint index, IntPtr id, int size1, IntPtr version, int size2);

        /// <summary>
        /// Чтение текущего времени прибора учета.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="seconds">Текущее время прибора учёта хранится как количество секунд прошедших со времени: 2000-01-01 00:00:00 Хранится с локальным сдвигом относительно UTC.</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadTime(uint index, ref int seconds);

        /// <summary>
        /// Запись текущего времени прибора учета.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="seconds">Текущее время прибора учёта хранится как количество секунд прошедших со времени: 2000-01-01 00:00:00 Хранится с локальным сдвигом относительно UTC.</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesWriteTime(uint index, int seconds);

        /// <summary>
        /// Запись временного сдвига текущего времени прибора учета.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="seconds">Временной сдвиг относительно UTC</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesWriteShiftTime(uint index, ushort seconds);

        /// <summary>
        /// Чтение статуса работы прибора учета — сезоны.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="seasonFlag">Флаг, указывающий на установку тарифного расписания 1=Да, 0=Нет</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadStatusSeasons(uint index, ref byte seasonFlag);

        /// <summary>
        /// Чтение разрешения автоперехода на зимнее / летнее время.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="DSTAutoFlag">Разрешение автоперехода на зимнее / летнее время</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadPermissionDstTime(uint index, ref byte DSTAutoFlag);

        /// <summary>
        /// Чтение текущего режима работы порта связи.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="uartType">Текущий интерфейс связи</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadCurrentPort(uint index, ref int uartType);

        /// <summary>
        /// Запись нового протокола связи.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="success">Протокол изменён 1=Да, 0=Нет</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesChangeProtocol(uint index, ref uint success);

        /// <summary>
        /// Запись таймаутов связи.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="success">Запись заданных временных интервалов 1=Да, 0=Нет</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesChangeTimeouts(uint index, ref uint success);

        /// <summary>
        /// Чтение состояния нагрузки.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="loadOn">Состояние нагрузки 1=Включена, 0=Отключена</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadLoadState(uint index, ref uint loadOn);

        /// <summary>
        /// Запись команды с включением/отключением нагрузки.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="loadOn">Состояние нагрузки 1=Включена, 0=Отключена</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesWriteLoadState(uint index, uint loadOn);

        /// <summary>
        /// Чтение мгновенных значений фазных токов.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="amperage1">Ток фазы 1</param>
        /// <param name="amperage2">Ток фазы 2</param>
        /// <param name="amperage3">Ток фазы 3</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadInstantAmperage(uint index, ref double amperage1, ref double amperage2, ref double amperage3);

        /// <summary>
        /// Чтение мгновенных значений активной мощности.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="power1">Активная мощность фазы 1</param>
        /// <param name="power2">Активная мощность фазы 2</param>
        /// <param name="power3">Активная мощность фазы 3</param>
        /// <param name="sumPower">Суммарная активная мощность</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadInstantPower(uint index, ref double power1, ref double power2, ref double power3, ref double sumPower);

        /// <summary>
        /// Чтение параметров управления отключения и включением реле.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="controlState">Управление отключения и включение реле</param>
        /// <param name="controlMode">Режим работы реле</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadBreakerParams(uint index, ref byte controlState, ref byte controlMode);

        /// <summary>
        /// Запись параметров управления отключения и включением реле.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="controlState">Управление отключения и включение реле</param>
        /// <param name="controlMode">Режим работы реле</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesWriteBreakerParams(uint index, byte controlState, byte controlMode);

        /// <summary>
        /// Чтение типа прибора учета.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="pDeviceCode">Буфер с типом прибора учета</param>
        /// <param name="pDeviceCodeSize">Размер буфера pDeviceCode</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadMeterType(uint index, IntPtr pDeviceCode, uint pDeviceCodeSize);

        /// <summary>
        /// Запись параметров режима работы прозрачного канала
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="sourcePort">Исходный интерфейс связи</param>
        /// <param name="destinationPort">Целевой интерфейс связи</param>
        /// <param name="inactiveTimeout">Таймаут активности счетчика в мин</param>
        /// <param name="durationTime">Время действия режима в мин</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesSetTransparentMode(uint index, byte sourcePort, byte destinationPort, byte inactiveTimeout, ushort durationTime);

        /// <summary>
        /// Чтение информации из класса с паспортными данными.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="passportData">Данные с информацией из паспорта прибора учета</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadPassport(uint index, ref EnergySharedPassport passportData);

        /// <summary>
        /// Чтение мгновенных значений.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="values">Мгновенные значения с счетчика электрической энергии</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadInstantValues(uint index, ref EnergySharedInstantValues values);

        /// <summary>
        /// Чтение мгновенных значений.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="values">Мгновенные значения с счетчика электрической энергии.</param>
        /// <param name="isArtery">Магистральная или фидерная обработка параметров</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadInstantValues2(uint index, ref EnergySharedInstantValues values, bool isArtery);

        /// <summary>
        /// Чтение текущей температуры в корпусе прибора учета.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="temperature">Температура</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadTemperature(uint index, ref double temperature);

        /// <summary>
        /// Чтение записей получасового профиля нагрузки.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="startTime">Дата и время запрашиваемых записей профиля нагрузки: начало.</param>
        /// <param name="endTime">Дата и время запрашиваемых записей профиля нагрузки: конец.</param>
        /// <param name="profilePointsCount">Количество записей в профиле нагрузки</param>
        /// <param name="pRecords">Массив записей профиля нагрузки</param>
        /// <param name="pRecordsCount">Количество записей в профиле нагрузки</param>
        /// <param name="pOverflow">Профиль нагрузки переполнен (признак того, что в памяти ПУ были потеряны записи)</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadEnergyLoad(uint index, int startTime, int endTime, uint profilePointsCount, IntPtr pRecords, ref uint pRecordsCount, ref bool pOverflow);

        /// <summary>
        /// Чтение записей профиля нагрузки 1.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="startTime">Дата и время запрашиваемых записей профиля нагрузки: начало.</param>
        /// <param name="endTime">Дата и время запрашиваемых записей профиля нагрузки: конец.</param>
        /// <param name="profilePointsCount">Количество записей в профиле нагрузки</param>
        /// <param name="pRecords">Массив записей профиля нагрузки</param>
        /// <param name="pRecordsCount">Количество записей в профиле нагрузки</param>
        /// <param name="pOverflow">Профиль нагрузки переполнен (признак того, что в памяти ПУ были потеряны записи)</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadEnergyLoad1(uint index, int startTime, int endTime, uint profilePointsCount, IntPtr pRecords, ref uint pRecordsCount, ref bool pOverflow);

        /// <summary>
        /// Чтение записей профиля нагрузки 2.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="startTime">Дата и время запрашиваемых записей профиля нагрузки: начало.</param>
        /// <param name="endTime">Дата и время запрашиваемых записей профиля нагрузки: конец.</param>
        /// <param name="profilePointsCount">Количество записей в профиле нагрузки</param>
        /// <param name="pRecords">Массив записей профиля нагрузки</param>
        /// <param name="pRecordsCount">Количество записей в профиле нагрузки</param>
        /// <param name="pOverflow">Профиль нагрузки переполнен (признак того, что в памяти ПУ были потеряны записи)</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadEnergyLoad2(uint index, int startTime, int endTime, uint profilePointsCount, IntPtr pRecords, ref uint pRecordsCount, ref bool pOverflow);

        /// <summary>
        /// Чтение записей приращений энергии за сутки.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="startTime">Дата и время запрашиваемых записей профиля нагрузки: начало.</param>
        /// <param name="endTime">Дата и время запрашиваемых записей профиля нагрузки: конец.</param>
        /// <param name="profilePointsCount">Количество записей в профиле нагрузки</param>
        /// <param name="pRecords">Записи суточного профиля нагрузки</param>
        /// <param name="pRecordsCount">Количество записей в профиле нагрузки</param>
        /// <param name="pOverflow">Профиль нагрузки переполнен (признак того, что в памяти ПУ были потеряны записи)</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadEnergyDay(uint index, int startTime, int endTime, uint profilePointsCount, IntPtr pRecords, ref uint pRecordsCount, ref bool pOverflow);

        /// <summary>
        /// Чтение записей приращений энергии за месяц.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="startTime">Дата и время запрашиваемых записей профиля нагрузки: начало.</param>
        /// <param name="endTime">Дата и время запрашиваемых записей профиля нагрузки: конец.</param>
        /// <param name="profilePointsCount">Количество записей в профиле нагрузки</param>
        /// <param name="pRecords">Записи месячного профиля нагрузки</param>
        /// <param name="pRecordsCount">Количество записей в профиле нагрузки</param>
        /// <param name="pOverflow">Профиль нагрузки переполнен (признак того, что в памяти ПУ были потеряны записи)</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadEnergyMonth(uint index, int startTime, int endTime, uint profilePointsCount, IntPtr pRecords, ref uint pRecordsCount, ref bool pOverflow);

        /// <summary>
        /// Чтение периода фиксации профиля нагрузки.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="periodSec">Период фиксации в секундах</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadEnergyLoadPeriod(uint index, ref uint periodSec);

        /// <summary>
        ///  Запись периода фиксации профиля нагрузки.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="periodSec">Период фиксации в секундах</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesWriteEnergyLoadPeriod(uint index, uint periodSec);

        /// <summary>
        /// Чтение периода фиксации профиля нагрузки 1.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="periodMSec">Период фиксации</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadEnergyLoad1Period(uint index, ref uint periodMSec);

        /// <summary>
        /// Чтение периода фиксации профиля нагрузки 2.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="periodMSec">Период фиксации</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadEnergyLoad2Period(uint index, ref uint periodMSec);

        /// <summary>
        ///  Запись периода фиксации в секундах профиля нагрузки 2.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="periodSec">Период фиксации в секундах</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesWriteEnergyLoad2Period(uint index, uint periodSec);

        /// <summary>
        /// Чтение периода фиксации суточного профиля.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="periodMSec">Период фиксации</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadEnergyDayPeriod(uint index, ref uint periodMSec);

        /// <summary>
        /// Чтение периода фиксации месячного профиля.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="periodMSec">Период фиксации</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadEnergyMonthPeriod(uint index, ref uint periodMSec);

        /// <summary>
        /// Чтение максимального и занятого количества записей в профиле нагрузки.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="allEntries">Максимальное количество записей в профиле нагрузки</param>
        /// <param name="busyEntries">Занятое количество записей в профиле нагрузки</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadEnergyLoadCountEntries(uint index, ref uint allEntries, ref uint busyEntries);

        /// <summary>
        /// Чтение максимального и занятого количества записей в профиле нагрузки.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="allEntries">Максимальное количество записей в профиле нагрузки</param>
        /// <param name="busyEntries">Занятое количество записей в профиле нагрузки</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadEnergyLoad1CountEntries(uint index, ref uint allEntries, ref uint busyEntries);

        /// <summary>
        /// Чтение максимального и занятого количества записей в профиле нагрузки.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="allEntries">Максимальное количество записей в профиле нагрузки</param>
        /// <param name="busyEntries">Занятое количество записей в профиле нагрузки</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadEnergyLoad2CountEntries(uint index, ref uint allEntries, ref uint busyEntries);

        /// <summary>
        /// Чтение максимального и занятого количества записей в профиле нагрузки.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="allEntries">Максимальное количество записей в профиле нагрузки</param>
        /// <param name="busyEntries">Занятое количество записей в профиле нагрузки</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadEnergyDayCountEntries(uint index, ref uint allEntries, ref uint busyEntries);

        /// <summary>
        /// Чтение максимального и занятого количества записей в профиле нагрузки.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="allEntries">Максимальное количество записей в профиле нагрузки</param>
        /// <param name="busyEntries">Занятое количество записей в профиле нагрузки</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadEnergyMonthCountEntries(uint index, ref uint allEntries, ref uint busyEntries);
        
        /// <summary>
        /// Чтение записей получасового профиля нагрузки по записям.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="startEntry">Начальная запись, с которой производится читение профиля нагрузки</param>
        /// <param name="endEntry">Конечная запись, до которой производится чтение профиля нагрузки</param>
        /// <param name="profilePointsCount">Количество записей в профиле нагрузки</param>
        /// <param name="pRecords">Массив записей профиля нагрузки</param>
        /// <param name="pRecordsCount">Количество записей в профиле нагрузки</param>
        /// <param name="pOverflow">Профиль нагрузки переполнен (признак того, что в памяти ПУ были потеряны записи)</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadEnergyLoadEntries(uint index, ushort startEntry, ushort endEntry, uint profilePointsCount, IntPtr pRecords, ref uint pRecordsCount, ref bool pOverflow);

        /// <summary>
        /// Чтение записей профиля нагрузки 1 по записям.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="startEntry">Начальная запись, с которой производится читение профиля нагрузки</param>
        /// <param name="endEntry">Конечная запись, до которой производится чтение профиля нагрузки</param>
        /// <param name="profilePointsCount">Количество записей в профиле нагрузки</param>
        /// <param name="pRecords">Массив записей профиля нагрузки</param>
        /// <param name="pRecordsCount">Количество записей в профиле нагрузки</param>
        /// <param name="pOverflow">Профиль нагрузки переполнен (признак того, что в памяти ПУ были потеряны записи)</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadEnergyLoad1Entries(uint index, ushort startEntry, ushort endEntry, uint profilePointsCount, IntPtr pRecords, ref uint pRecordsCount, ref bool pOverflow);

        /// <summary>
        /// Чтение записей профиля нагрузки 2 по записям.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="startEntry">Начальная запись, с которой производится читение профиля нагрузки</param>
        /// <param name="endEntry">Конечная запись, до которой производится чтение профиля нагрузки</param>
        /// <param name="profilePointsCount">Количество записей в профиле нагрузки</param>
        /// <param name="pRecords">Массив записей профиля нагрузки</param>
        /// <param name="pRecordsCount">Количество записей в профиле нагрузки</param>
        /// <param name="pOverflow">Профиль нагрузки переполнен (признак того, что в памяти ПУ были потеряны записи)</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadEnergyLoad2Entries(uint index, ushort startEntry, ushort endEntry, uint profilePointsCount, IntPtr pRecords, ref uint pRecordsCount, ref bool pOverflow);

        /// <summary>
        /// Чтение записей суточного профиля по записям.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="startEntry">Начальная запись, с которой производится читение профиля нагрузки</param>
        /// <param name="endEntry">Конечная запись, до которой производится чтение профиля нагрузки</param>
        /// <param name="profilePointsCount">Количество записей в профиле нагрузки</param>
        /// <param name="pRecords">Массив записей профиля нагрузки</param>
        /// <param name="pRecordsCount">Количество записей в профиле нагрузки</param>
        /// <param name="pOverflow">Профиль нагрузки переполнен (признак того, что в памяти ПУ были потеряны записи)</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadEnergyDayEntries(uint index, ushort startEntry, ushort endEntry, uint profilePointsCount, IntPtr pRecords, ref uint pRecordsCount, ref bool pOverflow);

        /// <summary>
        /// Чтение записей месячного профиля по записям.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="startEntry">Начальная запись, с которой производится читение профиля нагрузки</param>
        /// <param name="endEntry">Конечная запись, до которой производится чтение профиля нагрузки</param>
        /// <param name="profilePointsCount">Количество записей в профиле нагрузки</param>
        /// <param name="pRecords">Массив записей профиля нагрузки</param>
        /// <param name="pRecordsCount">Количество записей в профиле нагрузки</param>
        /// <param name="pOverflow">Профиль нагрузки переполнен (признак того, что в памяти ПУ были потеряны записи)</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadEnergyMonthEntries(uint index, ushort startEntry, ushort endEntry, uint profilePointsCount, IntPtr pRecords, ref uint pRecordsCount, ref bool pOverflow);

        /// <summary>
        /// Инициализация массива записей получасового профиля нагрузки.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesInitializeLoadProfile(uint index);

        /// <summary>
        /// Инициализация массива записей профиля нагрузки.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesInitializeLoad1Profile(uint index);

        /// <summary>
        /// Инициализация массива записей профиля нагрузки.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesInitializeLoad2Profile(uint index);

        /// <summary>
        /// Инициализация массива записей суточного профиля нагрузки.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesInitializeDayProfile(uint index);

        /// <summary>
        /// Инициализация массива записей месячного профиля нагрузки.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesInitializeMonthProfile(uint index);

        /// <summary>
        /// Чтение времени активации пассивного календаря.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="seconds">Время применения пассивного календаря хранится как количество секунд прошедших со времени: 2000-01-01 00:00:00</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadActivateTime(uint index, ref int seconds);

        /// <summary>
        /// Запись времени активации пассивного календаря.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="seconds">Время применения пассивного календаря хранится как количество секунд прошедших со времени: 2000-01-01 00:00:00</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesWriteActivateTime(uint index, int seconds);

        /// <summary>
        /// Чтение накопленной энергии в заданном тарифном регистре.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="tariff">Идентификатор тарифа.</param>
        /// <param name="activeImport">Импорт</param>
        /// <param name="activeExport">Экспорт</param>
        /// <param name="reactiveImport">Реактивный импорт</param>
        /// <param name="reactiveExport">Реактивный экспорт</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadEnergy(uint index, TariffRate tariff, ref double activeImport, ref double activeExport, ref double reactiveImport, ref double reactiveExport);

        /// <summary>
        /// Чтение способа установки времени прибора учета.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="mode">Способ установки времени</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadDirectSetTime(uint index, ref byte mode);

        /// <summary>
        /// Запись способа установки времени прибора учета.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="mode">Способ установки времени</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesWriteDirectSetTime(uint index, byte mode);

        /// <summary>
        /// Чтение записей расширенного журнала событий.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="readParams">Параметры для того, чтобы подставить обработчик, журнал и выбрать запись журнала</param>
        /// <param name="pEvents">Записи журнала событий</param>
        /// <param name="eventsCount">Количество записей в журнале событий</param>
        /// <param name="pCount">Количество прочитанных записей в журнале событий</param>
        /// <param name="pOverflow">В памяти прибора учета были потеряны записи</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadEvents(uint index, EnergySharedReadEventsParams readParams, IntPtr pEvents, uint eventsCount, ref uint pCount, ref bool pOverflow);

        /// <summary>
        /// Чтение записей расширенного журнала событий.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="readEntry">Параметры для того, чтобы подставить обработчик, журнал и выбрать запись журнала</param>
        /// <param name="pEvents">Записи журнала событий</param>
        /// <param name="eventsCount">Количество записей в журнале событий</param>
        /// <param name="pCount">Количество записей в журнале событий</param>
        /// <param name="pOverflow">В памяти прибора учета были потеряны записи</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadEventsEntries(uint index, EnergySharedReadEventsEntry readEntry, IntPtr pEvents, uint eventsCount, ref uint pCount, ref bool pOverflow);

        /// <summary>
        /// Чтение максимального и занятого количества записей в журнале событий.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="journal">Тип журнала событий, для которого осуществляется чтение количества записей</param>
        /// <param name="allEntries">Максимальное количество записей в журнале событий</param>
        /// <param name="busyEntries">Количество записей в журнале событий</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadEventsCountEntries(uint index, EnergySharedJournalType journal, ref uint allEntries, ref uint busyEntries);

        /// <summary>
        /// Чтение тарифных расписаний.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="startTime">Начальное время календаря </param>
        /// <param name="scheduleParams">Параметры расписаний для недели, дня и календаря</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadTariffSchedule(
            uint index, 
            ref NativeDateTime startTime,
            ref EnergySharedScheduleParams scheduleParams);

        /// <summary>
        /// Запись тарифных расписаний.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="startTime">Начальное время календаря</param>
        /// <param name="scheduleParams">Параметры расписаний для недели, дня и календаря</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesWriteTariffSchedule(
            uint index,
            ref NativeDateTime startTime,
            ref EnergySharedScheduleParams scheduleParams);

        /// <summary>
        /// Чтение активного сезонного тарифного расписания.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="startTime">Начальное время календаря</param>
        /// <param name="scheduleParams">Параметры расписаний для недели, дня и календаря</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadActiveSeasonTariffSchedule(uint index, ref NativeDateTime startTime, ref EnergySharedScheduleParams scheduleParams);

        /// <summary>
        /// Чтение пассивного сезонного тарифного расписания.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="startTime">Начальное время календаря</param>
        /// <param name="scheduleParams">Параметры расписаний для недели, дня и календаря</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadPassiveSeasonTariffSchedule(uint index, ref NativeDateTime startTime, ref EnergySharedScheduleParams scheduleParams);

        /// <summary>
        /// Чтение активного суточного тарифного расписания.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="startTime">Начальное время календаря</param>
        /// <param name="scheduleParams">Параметры расписаний для недели, дня и календаря</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadActiveDayTariffSchedule(uint index, ref NativeDateTime startTime, ref EnergySharedScheduleParams scheduleParams);

        /// <summary>
        /// Чтение пассивного суточного тарифного расписания.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="startTime">Начальное время календаря</param>
        /// <param name="scheduleParams">Параметры расписаний для недели, дня и календаря</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadPassiveDayTariffSchedule(uint index, ref NativeDateTime startTime, ref EnergySharedScheduleParams scheduleParams);

        /// <summary>
        /// Чтение активного недельного тарифного расписания.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="startTime">Начальное время календаря</param>
        /// <param name="scheduleParams">Параметры расписаний для недели, дня и календаря</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadActiveWeekTariffSchedule(uint index, ref NativeDateTime startTime, ref EnergySharedScheduleParams scheduleParams);

        /// <summary>
        /// Чтение пассивного недельного тарифного расписания.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="startTime">Начальное время календаря</param>
        /// <param name="scheduleParams">Параметры расписаний для недели, дня и календаря</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadPassiveWeekTariffSchedule(uint index, ref NativeDateTime startTime, ref EnergySharedScheduleParams scheduleParams);

        /// <summary>
        /// Чтение активного тарифного расписания для особых дней.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="startTime">Начальное время календаря</param>
        /// <param name="scheduleParams">Параметры расписаний для недели, дня и календаря</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadActiveSpecialDayTariffSchedule(uint index, ref NativeDateTime startTime, ref EnergySharedScheduleParams scheduleParams);

        /// <summary>
        /// Чтение ранее записанных максимумов.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="pMaxPower">Возвращаемый массив с данными максимумов</param>
        /// <param name="count">Максимально ожидаемое количество данных максимумов в pMaxPower</param>
        /// <param name="countMaxPower">Количество прочитанных максимумов</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadMaxPower(uint index, IntPtr pMaxPower, byte count, ref byte countMaxPower);

        /// <summary>
        /// Чтение дня начала расчетного периода.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="billingDay">День начала расчетного периода</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadBillingDay(uint index, ref byte billingDay);

        /// <summary>
        /// Запись дня начала расчетного периода.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="billingDay">День начала расчетного периода</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesWriteBillingDay(uint index, byte billingDay);

        /// <summary>
        /// Чтение параметров лимитера электромагнитного поля.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="limiterParams">Параметры СПОДЭС лимитера</param>
        /// <param name="isRead">Прочитан 1=Да, 0=Нет</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadLimiterElectromagneticFields(uint index, ref SpodesLimiterParams limiterParams, ref bool isRead);

        /// <summary>
        /// Чтение параметров лимитера МАКСИМАЛЬНОГО ДИФФЕРЕНЦИАЛЬНОГО ТОКА
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="limiterParams">Параметры СПОДЭС лимитера</param>
        /// <param name="isRead">Прочитан 1=Да, 0=Нет</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadLimiterUnbalanceCurrent(uint index, ref SpodesLimiterParams limiterParams, ref bool isRead);

        /// <summary>
        /// Чтение параметров лимитера МАКСИМАЛЬНОЙ ТЕМПЕРАТУРЫ
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="limiterParams">Параметры СПОДЭС лимитера</param>
        /// <param name="isRead">Прочитан 1=Да, 0=Нет</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadLimiterMaxTemperature(uint index, ref SpodesLimiterParams limiterParams, ref bool isRead);

        /// <summary>
        /// Чтение параметров лимитера ВСКРЫТИЯ КРЫШКИ
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="limiterParams">Параметры СПОДЭС лимитера</param>
        /// <param name="isRead">Прочитан 1=Да, 0=Нет</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadLimiterOpenCover(uint index, ref SpodesLimiterParams limiterParams, ref bool isRead);

        /// <summary>
        /// Чтение параметров лимитера МАКСИМАЛЬНОЙ АКТИВНОЙ ЭНЕРГИИ
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="tariff">Идентификатор тарифа</param>
        /// <param name="limiterParams">Параметры СПОДЭС лимитера</param>
        /// <param name="isRead">Прочитан 1=Да, 0=Нет</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadLimiterActiveEnergy(uint index, TariffRate tariff, ref SpodesLimiterParams limiterParams, ref bool isRead);

        /// <summary>
        /// Чтение параметров лимитера МАКСИМАЛЬНОЙ АКТИВНОЙ МОЩНОСТИ
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="limiterParams">Параметры СПОДЭС лимитера</param>
        /// <param name="isRead">Прочитан 1=Да, 0=Нет</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadLimiterActivePower(uint index, ref SpodesLimiterParams limiterParams, ref bool isRead);

        /// <summary>
        /// Чтение параметров лимитера МАКСИМАЛЬНОГО ТОКА
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="limiterParams">Параметры СПОДЭС лимитера</param>
        /// <param name="isRead">Прочитан 1=Да, 0=Нет</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadLimiterMaxCurrent(uint index, ref SpodesLimiterParams limiterParams, ref bool isRead);

        /// <summary>
        /// Чтение параметров лимитера МАКСИМАЛЬНОГО НАПРЯЖЕНИЯ
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="limiterParams">Параметры СПОДЭС лимитера</param>
        /// <param name="isRead">Прочитан 1=Да, 0=Нет</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadLimiterMaxVoltage(uint index, ref SpodesLimiterParams limiterParams, ref bool isRead);

        /// <summary>
        /// Запись параметров лимитера электромагнитного поля.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="limiterParams">Параметры СПОДЭС лимитера</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesWriteLimiterElectromagneticFields(uint index, ref SpodesLimiterParams limiterParams);

        /// <summary>
        /// Запись параметров лимитера электромагнитного поля.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="limiterParams">Параметры СПОДЭС лимитера</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesWriteLimiterElectromagneticFields2(uint index, ref SpodesLimiterParams limiterParams);

        /// <summary>
        /// Запись параметров лимитера максимального дифференциального тока.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="limiterParams">Параметры СПОДЭС лимитера</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesWriteLimiterUnbalanceCurrent(uint index, ref SpodesLimiterParams limiterParams);

        /// <summary>
        /// Запись параметров лимитера максимального дифференциального тока.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="limiterParams">Параметры СПОДЭС лимитера</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesWriteLimiterUnbalanceCurrent2(uint index, ref SpodesLimiterParams limiterParams);

        /// <summary>
        /// Запись параметров лимитера максимальной температуры.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="limiterParams">Параметры СПОДЭС лимитера</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesWriteLimiterMaxTemperature(uint index, ref SpodesLimiterParams limiterParams);

        /// <summary>
        /// Запись параметров лимитера максимальной температуры.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="limiterParams">Параметры СПОДЭС лимитера</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesWriteLimiterMaxTemperature2(uint index, ref SpodesLimiterParams limiterParams);

        /// <summary>
        /// Запись параметров лимитера вскрытия крышки.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="limiterParams">Параметры СПОДЭС лимитера</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesWriteLimiterOpenCover(uint index, ref SpodesLimiterParams limiterParams);

        /// <summary>
        /// Запись параметров лимитера вскрытия крышки.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="limiterParams">Параметры СПОДЭС лимитера</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesWriteLimiterOpenCover2(uint index, ref SpodesLimiterParams limiterParams);

        /// <summary>
        /// Запись параметров лимитера активной энергии.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="tariff">Идентификатор тарифа</param>
        /// <param name="limiterParams">Параметры СПОДЭС лимитера</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesWriteLimiterActiveEnergy(uint index, TariffRate tariff, ref SpodesLimiterParams limiterParams);

        /// <summary>
        /// Запись параметров лимитера активной энергии.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="tariff">Идентификатор тарифа</param>
        /// <param name="limiterParams">Параметры СПОДЭС лимитера</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesWriteLimiterActiveEnergy2(uint index, TariffRate tariff, ref SpodesLimiterParams limiterParams);

        /// <summary>
        /// Запись параметров лимитера активной мощности.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="limiterParams">Параметры СПОДЭС лимитера</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesWriteLimiterActivePower(uint index, ref SpodesLimiterParams limiterParams);

        /// <summary>
        /// Запись параметров лимитера активной мощности.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="limiterParams">Параметры СПОДЭС лимитера</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesWriteLimiterActivePower2(uint index, ref SpodesLimiterParams limiterParams);

        /// <summary>
        /// Запись параметров лимитера максимального тока.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="limiterParams">Параметры СПОДЭС лимитера</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesWriteLimiterMaxCurrent(uint index, ref SpodesLimiterParams limiterParams);

        /// <summary>
        /// Запись параметров лимитера максимального тока.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="limiterParams">Параметры СПОДЭС лимитера</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesWriteLimiterMaxCurrent2(uint index, ref SpodesLimiterParams limiterParams);

        /// <summary>
        /// Запись параметров лимитера максимального напряжения.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="limiterParams">Параметры СПОДЭС лимитера</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesWriteLimiterMaxVoltage(uint index, ref SpodesLimiterParams limiterParams);

        /// <summary>
        /// Запись параметров лимитера максимального напряжения.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="limiterParams">Параметры СПОДЭС лимитера</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesWriteLimiterMaxVoltage2(uint index, ref SpodesLimiterParams limiterParams);

        /// <summary>
        /// Записать коэффициент трансформации тока.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="currentRatio">Коэффициент трансформации тока</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesWriteCurrentRatio(uint index, ushort currentRatio);

        /// <summary>
        /// Записать коэффициент трансформации напряжения.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="voltageRatio">Коэффициент трансформации напряжения</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesWriteVoltageRatio(uint index, ushort voltageRatio);

        /// <summary>
        /// Чтение режима работы индикатора
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="configIndicationMode">Режим работы индикатора</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadConfigIndicationMode(uint index, ref byte configIndicationMode);

        /// <summary>
        /// Запись режима работы индикатора
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="configIndicationMode">Режим работы индикатора</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesWriteConfigIndicationMode(uint index, byte configIndicationMode);

        /// <summary>
        /// Чтение разрешения коэффициентов СПОДЭС
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="permissionCoefficients">Разрешение коэффициентов СПОДЭС</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadPermissionSpodesCoefficients(uint index, ref byte permissionCoefficients);

        /// <summary>
        /// Запись разрешения коэффициентов СПОДЭС
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="permissionCoefficients">Разрешение коэффициентов СПОДЭС</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesWritePermissionSpodesCoefficients(uint index, byte permissionCoefficients);

        /// <summary>
        /// Чтение производственной информации прибора учета.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="info">Производственная информация</param>
        /// <param name="infoSize">Размер буфера info</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadMercuryProductionInfo(uint index, IntPtr info, uint infoSize);

        /// <summary>
        /// Запись производственной информации прибора учета.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="info">Производственная информация</param>
        /// <param name="infoSize">Размер буфера info</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesWriteMercuryProductionInfo(uint index, IntPtr info, uint infoSize);

        /// <summary>
        /// Запись файла программного обеспечения и обновление.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="image">Образ файла программного обеспечения</param>
        /// <param name="fileSize">Размер буфера image</param>
        /// <param name="progress">Обратный вызов для отображения прогресса работ при закрузки образа во флэш память.</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesUpdateSoft(uint index, IntPtr image, uint fileSize, ImageTransferProgress progress);

        /// <summary>
        /// Чтение версии прошивки сетевого контроллера ПУ.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="info">Версия прошивки сетевого контроллера</param>
        /// <param name="infoSize">Размер буфера info</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadRealCommunicationSoftwareVersion(uint index, IntPtr info, uint infoSize);

        /// <summary>
        /// Чтение кода прибора учета.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="info">Код прибора учета</param>
        /// <param name="infoSize">Размер буфера info</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadMeterCode(uint index, IntPtr info, uint infoSize);

        /// <summary>
        /// Активации пассивного календаря.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesActivatePassiveCalendar(uint index);

        /// <summary>
        /// Смена пароля уровня доступа.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="clientType">Тип клиента</param>
        /// <param name="password">Новый пароль</param>
        /// <param name="passwordSize">Размер буфера password</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesChangePassword(uint index, SpodesClientType clientType, IntPtr password, uint passwordSize);

        /// <summary>
        /// Чтение скорости работы интерфейса.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="baudRate">Скорость</param>
        /// <param name="uartType">Интерфейс</param>
        /// <param name="isRead">Прочитано 1=Да, 0=Нет</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadCommSpeed(uint index, ref BaudRate baudRate, SpodesUartType uartType, ref bool isRead);

        /// <summary>
        /// Запись скорости работы интерфейса.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="baudRate">Скорость</param>
        /// <param name="uartType">Интерфейс</param>
        /// <param name="isWrite">Записано 1=Да, 0=Нет</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesWriteCommSpeed(uint index, BaudRate baudRate, SpodesUartType uartType, ref bool isWrite);

        /// <summary>
        /// Чтение сетевого адреса устройства.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="addr">Адрес</param>
        /// <param name="uartType">Интерфейс</param>
        /// <param name="isRead">Прочитано 1=Да, 0=Нет</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint SpodesReadDeviceAddress(uint index, ref ushort addr, SpodesUartType uartType, ref bool isRead);

        /// <summary>
        /// Создание класса MercuryClient, осуществляющего взаимодействие с прибором учета по протоколу ПРОПРИЕТАРНОМУ «МЕРКУРИЙ».
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="addr">Адрес устройства</param>
        /// <param name="codePage">Кодовая страница</param>
        /// <param name="readTimeoutMSec">Таймаут осуществление чтения, мсек</param>
        /// <param name="writeTimeoutMSec">Таймаут осуществление записи, мсек</param>
        /// <param name="meterTimeoutMSec">Таймаут опроса прибора учета, мсек</param>
        /// <param name="baudRate">Скорость работы интерфейса</param>
        /// <param name="password">Пароль (ASCII)</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryCreate(uint index, byte addr, byte codePage, int readTimeoutMSec, int writeTimeoutMSec, int meterTimeoutMSec, uint baudRate, string password);

        /// <summary>
        /// Тестирование связи с прибором учета.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryTestConnection(uint index);

        /// <summary>
        /// Чтение состояния нагрузки и лимита нагрузки.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="loadOn">Состояние нагрузки</param>
        /// <param name="limitPowerOn">Состояние лимита мощности</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryReadLoadState(uint index, ref uint loadOn, ref uint limitPowerOn);

        /// <summary>
        /// Запись состояния нагрузки.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="loadOn">Состояние нагрузки</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryWriteLoadState(uint index, uint loadOn);

        /// <summary>
        /// Чтение мгновенных значений.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="values">Мгновенные значения с счетчика электрической энергии</param>
        /// <param name="valuesCount">Размер буфера values</param>
        /// <param name="readCount">Количество прочитанных значений</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryReadInstants(uint index, IntPtr values, uint valuesCount, ref uint readCount);

        /// <summary>
        /// Чтение текущего времени прибора учета.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="seconds">Текущее время прибора учёта хранится как количество секунд прошедших со времени: 2000-01-01 00:00:00 Хранится с локальным сдвигом относительно UTC.</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryReadTime(uint index, ref int seconds);

        /// <summary>
        /// Чтение заводского номера выносного индикатора прибора учета.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="displaySerial">Номер выносного индикатора</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryReadRemoteDisplaySerial(uint index, ref uint displaySerial);

        /// <summary>
        /// Запись времени прибора учета.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="currentTime">Текущее время на счётчике электрической энергии</param>
        /// <param name="writeTime">Время, которое необходимо записать в счётчик</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryWriteTime(uint index, ref NativeDateTime currentTime, ref NativeDateTime writeTime);

        /// <summary>
        /// Чтение настроек сезонного перехода
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="summerHour">Час смены сезонного перехода - летнее время</param>
        /// <param name="summerDay">День смены сезонного перехода - летнее время</param>
        /// <param name="summerMonth">Месяц смены сезонного перехода - летнее время</param>
        /// <param name="winterHour">Час смены сезонного перехода - зимнее время</param>
        /// <param name="winterDay">День смены сезонного перехода - зимнее время</param>
        /// <param name="winterMonth">Месяц смены сезонного перехода - зимнее время</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryReadDSTTime(uint index, ref byte summerHour, ref byte summerDay, ref byte summerMonth, ref byte winterHour, ref byte winterDay, ref byte winterMonth);

        /// <summary>
        /// Чтение настроек флага автоперехода сезонного перехода
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="DSTAutoFlag">Флаг автоперехода сезонного времени</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryReadDSTAutoFlag(uint index, ref byte DSTAutoFlag);

        /// <summary>
        /// Чтение значений флагов прибора учета
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="seasonFlag">SEASON FLAG состояние тарифной программы (доступна программная перезапись)</param>
        /// <param name="restartFlag">RESTART FLAG требование перезапуска ПУ</param>
        /// <param name="mFlag">M FLAG состояние блокировки калибровочных коэффициентов</param>
        /// <param name="indFlag">IND FLAG состояние блокировки расширенной индикации эксплуатационных параметров</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryReadProgrammableFlags(uint index, ref bool seasonFlag, ref bool restartFlag, ref bool mFlag, ref bool indFlag);

        /// <summary>
        /// Чтение флага сезонного перехода
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="summerFlag">Флаг сезонного перехода</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryGetSummerTime(uint index, ref byte summerFlag);

        /// <summary>
        /// Чтение режима работы ключа
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="modeBreaker">Режим работы ключа</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryReadModeBreaker(uint index, ref byte modeBreaker);

        /// <summary>
        /// Запись режима работы ключа
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="modeBreaker">Режим работы ключа</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryWriteModeBreaker(uint index, byte modeBreaker);

        /// <summary>
        /// Чтения параметра отключения лимитера 1
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="modeRise">Режим работы при нарушении параметра</param>
        /// <param name="modeFall">Режим работы при нормализации параметра</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryReadLimiterParam1(uint index, ref byte modeRise, ref byte modeFall);

        /// <summary>
        /// Чтения параметра отключения лимитера 2
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="modeRise">Режим работы при нарушении параметра</param>
        /// <param name="modeFall">Режим работы при нормализации параметра</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryReadLimiterParam2(uint index, ref byte modeRise, ref byte modeFall);

        /// <summary>
        /// Чтение времени определения превышения заданной мощности в течении часа
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="timeRiseLimitPower">Время определения превышения заданной мощности в течении часа</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryReadTimeRiseLimitPower(uint index, ref ushort timeRiseLimitPower);

        /// <summary>
        /// Чтение времени лимитера при остчете дисбаланса тока
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="timeUnbalanceCurrent">Время лимитера при остчете дисбаланса тока</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryReadLimiterTimeUnbalanceCurrent(uint index, ref ushort timeUnbalanceCurrent);

        /// <summary>
        /// Чтения длительности времени отсчета срабатывания лимитера
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="durationTimeVoltageLimiter">Длительность интервала отсечки напряжения</param>
        /// <param name="durationTimeElectromagLimiter">Длительность интервала отсечки электромагнитного поля</param>
        /// <param name="durationTimeCurrentLimiter">Длительность интервала отсечки тока</param>
        /// <param name="durationTimeTemperLimiter">Длительность интервала отсечки температуры</param>
        /// <param name="durationTimeEnergyLimiter">Длительность интервала отсечки активной энергии</param>
        /// <param name="durationTimeOpenCoverLimiter">Длительность интервала отсечки открытия крышки</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryReadDurationLimiters(uint index, ref ushort durationTimeVoltageLimiter, ref ushort durationTimeElectromagLimiter, ref byte durationTimeCurrentLimiter, ref byte durationTimeTemperLimiter, ref byte durationTimeEnergyLimiter, ref byte durationTimeOpenCoverLimiter);

        /// <summary>
        /// Чтение значения максимального дифферениального тока
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="valueUnbalanceCurrent">Значение максимального дифферениального тока</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryReadValueUnbalanceCurrent(uint index, ref double valueUnbalanceCurrent);

        /// <summary>
        /// Чтение температуры корпуса счетчика
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="valueTemperature">Температура корпуса счетчика</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryReadValueTemperature(uint index, ref ushort valueTemperature);

        /// <summary>
        /// Чтение значения максимальной активной мощности
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="powerLimit">Значение максимальной активной мощности</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryReadPowerLimit(uint index, ref double powerLimit);

        /// <summary>
        /// Чтение периода фиксировании мощности
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="powerLimitPeriod">Период фиксировании мощности</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryReadPowerLimitPeriod(uint index, ref ushort powerLimitPeriod);

        /// <summary>
        /// Чтение значений лимита активной энергии
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="tariff">Тариф</param>
        /// <param name="energyLimit">Значение лимита активной энергии</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryReadValueLimitEnergy(uint index, uint tariff, ref uint energyLimit);

        /// <summary>
        /// Чтение параметров автовключения реле
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="autoOnTimeOut">Значения таймаута попыток автовключения</param>
        /// <param name="autoOnNumber">Количество попыток автовключения</param>
        /// <param name="autoOnTimer">Остаток времени для автовключения реле</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryReadReleAutoOnParameters(uint index, ref ushort autoOnTimeOut, ref byte autoOnNumber, ref ushort autoOnTimer);

        /// <summary>
        /// Запись параметров автовключения реле
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="autoOnTimeOut">Значения таймаута попыток автовключения</param>
        /// <param name="autoOnNumber">Количество попыток автовключения</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryWriteReleAutoOnParameters(uint index, ushort autoOnTimeOut, byte autoOnNumber);

        /// <summary>
        /// Запись значения времени определения превышения заданной мощности в течении часа
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="timeRiseLimitPower">Время определения превышения заданной мощности в течении часа</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryWriteTimeRiseLimitPower(uint index, ushort timeRiseLimitPower);

        /// <summary>
        /// Запись остчёт дисбаланса тока
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="timeUnbalanceCurrent">Время лимитера при остчете дисбаланса тока</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryWriteLimiterTimeUnbalanceCurrent(uint index, ushort timeUnbalanceCurrent);

        /// <summary>
        /// Запись длительность времени отсчета
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="durationTimeVoltageLimiter">Длительность интервала отсечки напряжения</param>
        /// <param name="durationTimeElectromagLimiter">Длительность интервала отсечки электромагнитного поля</param>
        /// <param name="durationTimeCurrentLimiter">Длительность интервала отсечки тока</param>
        /// <param name="durationTimeTemperLimiter">Длительность интервала отсечки температуры</param>
        /// <param name="durationTimeOpenCoverLimiter">Длительность интервала отсечки открытия крышки</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryWriteDurationLimiters(uint index, ushort durationTimeVoltageLimiter, ushort durationTimeElectromagLimiter, byte durationTimeCurrentLimiter, byte durationTimeTemperLimiter, byte durationTimeOpenCoverLimiter);

        /// <summary>
        /// Запись значения максимального дифферениального тока
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="valueUnbalanceCurrent">Значение максимального дифферениального тока</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryWriteValueUnbalanceCurrent(uint index, double valueUnbalanceCurrent);

        /// <summary>
        /// Запись температура корпуса счетчика
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="valueTemperature">Температура корпуса счетчика</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryWriteValueTemperature(uint index, ushort valueTemperature);

        /// <summary>
        /// Запись значения максимальной активной мощности
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="powerLimit">Значение максимальной активной мощности</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryWritePowerLimit(uint index, double powerLimit);

        /// <summary>
        /// Запись периода фиксировании мощности
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="powerLimitPeriod">Период фиксировании мощности</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryWritePowerLimitPeriod(uint index, ushort powerLimitPeriod);

        /// <summary>
        /// Запись значения лимита активной энергии
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="tariff">Тариф</param>
        /// <param name="valueLimitEnergy">Значение лимита активной энергии</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryWriteValueLimitEnergy(uint index, byte tariff, double valueLimitEnergy);

        /// <summary>
        /// Запись параметра отключения лимитера 1
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="modeRise">Режим работы при нарушении параметра</param>
        /// <param name="modeFall">Режим работы при нормализации параметра</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryWriteLimiterParam1(uint index, byte modeRise, byte modeFall);

        /// <summary>
        /// Чтение номера активного линка
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="linknumber">Номер активного линка</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryReadLinkNumber(uint index, ref byte linknumber);

        /// <summary>
        /// Смена протокола
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="uartType">Интерфейс</param>
        /// <param name="protocolType">Протокол</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryChangeProtocol(uint index, int uartType, int protocolType);

        /// <summary>
        /// Чтение серийного номера счетчика и даты производства
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="serial">Серийный номер</param>
        /// <param name="size">Размер буфера serial</param>
        /// <param name="pDateTime">Дата производства</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryReadSerial(uint index, IntPtr serial, int size, IntPtr pDateTime);

        /// <summary>
        /// Чтение кода счетчика
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="pDeviceCode">Буфер с кодом прибора учета</param>
        /// <param name="pDeviceCodeSize">Размер буфера pDeviceCode</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryReadDeviceCode(uint index, IntPtr pDeviceCode, uint pDeviceCodeSize);

        /// <summary>
        /// Чтение версии ПО
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="i1">Версия ПО I1</param>
        /// <param name="i2">Версия ПО I2</param>
        /// <param name="i3">Версия ПО I3</param>
        /// <param name="v1">Версия ПО V1</param>
        /// <param name="v2">Версия ПО V2</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryReadVersion(uint index, ref byte i1, ref byte i2, ref byte i3, ref byte v1, ref byte v2);

        /// <summary>
        /// Чтение исполнения счетчика
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="variant">Исполнение счетчика</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryReadVariant(uint index, ref byte variant);

        /// <summary>
        /// Чтения фазности прибора учета
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="variant">Фазность прибора учета</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryReadPhaseNumber(uint index, ref bool variant);

        /// <summary>
        /// Сброс счетчика в начальное состояние
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryFullReset(uint index);

        /// <summary>
        /// Диагностика прибора учета
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryDiagnose(uint index);

        /// <summary>
        /// Очистка особых дней
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryClearSpecialDays(uint index);

        /// <summary>
        /// Запись параметров режима работы прозрачного канала протокола Пропиетарный «Меркурий»
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="sourcePort">Исходный интерфейс связи</param>
        /// <param name="destinationPort">Целевой интерфейс связи</param>
        /// <param name="inactiveTimeout">Таймаут активности прибора учета, минуты</param>
        /// <param name="durationTime">Время действия режима, минуты</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercurySetTransparentMode(uint index, byte sourcePort, byte destinationPort, byte inactiveTimeout, ushort durationTime);

        /// <summary>
        /// Инициализация профиля нагрузки.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="period">Период записи профиля нагрузки</param>
        /// <param name="clearMemory">Очистка памяти прибора учета</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryInitLoadProfile(uint index, uint period, bool clearMemory);

        /// <summary>
        /// Инициализация дополнительного профиля нагрузки.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="period">Период записи дополнительного профиля нагрузки</param>
        /// <param name="clearMemory">Очистка памяти прибора учета</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryInitAdditionalProfile(uint index, uint period, bool clearMemory);

        /// <summary>
        /// Функция чтения энергии на начало суток/месяца.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="energyArray">Счетный механизм</param>
        /// <param name="reactive">Тип энергии: true - реактивная, false - активная</param>
        /// <param name="month">Номер месяца, начиная с которого производится чтение энергии</param>
        /// <param name="tariff">Тариф, на который данная энергия приходится</param>
        /// <param name="values">Значения энергий</param>
        /// <param name="valuesCount">Размер буфера values</param>
        /// <param name="readCount">Количество прочитанных значений</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryReadEnergy(uint index, TotalEnergyArray energyArray, bool reactive, byte month, ref byte tariff, IntPtr values, uint valuesCount, ref uint readCount);

        /// <summary>
        /// Чтение информации из класса с паспортными данными.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="passportData">Данные с информацией из паспорта прибора учета</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryReadPassport(uint index, ref EnergySharedPassport passportData);

        /// <summary>
        /// Чтение записей профиля нагрузки
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="startTime">Дата и время запрашиваемых записей профиля нагрузки: начало.</param>
        /// <param name="endTime">Дата и время запрашиваемых записей профиля нагрузки: конец.</param>
        /// <param name="pRecords">Массив записей профиля нагрузки</param>
        /// <param name="profilePointsCount">Количество записей в профиле нагрузки</param>
        /// <param name="pRecordsCount">Количество прочитанных записей в профиле нагрузки</param>
        /// <param name="pOverflow">Профиль нагрузки переполнен (признак того, что в памяти ПУ были потеряны записи)</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryReadEnergyLoad(uint index, int startTime, int endTime, IntPtr pRecords, uint profilePointsCount, ref uint pRecordsCount, ref bool pOverflow);

        /// <summary>
        /// Функция чтения периода фиксации профиля нагрузки.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="periodSec">Период фиксации в секундах</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryReadEnergyLoadPeriod(uint index, ref uint periodSec);

        /// <summary>
        /// Функция чтения последней записи профиля нагрузки.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="memorySize">В ячейках</param>
        /// <param name="initDate">Начало записи профиля</param>
        /// <param name="lastAddress">Последний адрес в памяти</param>
        /// <param name="lastDate">Дата и время последней записи</param>
        /// <param name="periodMinutes">Интервал усреднения в минутах</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryReadEnergyLoadLastEntry(uint index, ref uint memorySize, ref NativeDateTime initDate, ref uint lastAddress, ref NativeDateTime lastDate, ref uint periodMinutes);

        /// <summary>
        /// Чтение записей ведомого профиля.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="startTime">Дата и время запрашиваемых записей профиля нагрузки: начало.</param>
        /// <param name="endTime">Дата и время запрашиваемых записей профиля нагрузки: конец.</param>
        /// <param name="pRecords">Массив записей профиля нагрузки</param>
        /// <param name="profilePointsCount"> Количество записей в профиле нагрузки</param>
        /// <param name="pRecordsCount">Количество записей в профиле нагрузки</param>
        /// <param name="pOverflow">Профиль нагрузки переполнен (признак того, что в памяти ПУ были потеряны записи)</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryReadEnergyAdditionalProfile(uint index, int startTime, int endTime, IntPtr pRecords, uint profilePointsCount, ref uint pRecordsCount, ref bool pOverflow);

        /// <summary>
        /// Функция чтения периода фиксации ведомого профиля нагрузки.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="periodSec">Период фиксации в секундах</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryReadEnergyAdditionalProfilePeriod(uint index, ref uint periodSec);

        /// <summary>
        /// Чтение последней записи ведомого профиля нагрузки.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="memorySize">В ячейках</param>
        /// <param name="initDate">Начало записи профиля</param>
        /// <param name="lastAddress">Последний адрес в памяти</param>
        /// <param name="lastDate">Дата и время последней записи</param>
        /// <param name="periodMinutes">Интервал усреднения в минутах</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryReadEnergyAdditionalProfileLastEntry(uint index, ref uint memorySize, ref NativeDateTime initDate, ref uint lastAddress, ref NativeDateTime lastDate, ref uint periodMinutes);

        /// <summary>
        /// Чтение записей суточного профиля.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="startTime">Дата и время запрашиваемых записей профиля нагрузки: начало.</param>
        /// <param name="endTime">Дата и время запрашиваемых записей профиля нагрузки: конец.</param>
        /// <param name="pRecords">Массив записей профиля нагрузки</param>
        /// <param name="profilePointsCount"> Количество записей в профиле нагрузки</param>
        /// <param name="pRecordsCount">Количество записей в профиле нагрузки</param>
        /// <param name="pOverflow">Профиль нагрузки переполнен (признак того, что в памяти ПУ были потеряны записи)</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryReadEnergyDay(uint index, int startTime, int endTime, IntPtr pRecords, uint profilePointsCount, ref uint pRecordsCount, ref bool pOverflow);

        /// <summary>
        /// Чтение записей месячного профиля.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="startTime">Дата и время запрашиваемых записей профиля нагрузки: начало.</param>
        /// <param name="endTime">Дата и время запрашиваемых записей профиля нагрузки: конец.</param>
        /// <param name="pRecords">Массив записей профиля нагрузки</param>
        /// <param name="profilePointsCount"> Количество записей в профиле нагрузки</param>
        /// <param name="pRecordsCount">Количество записей в профиле нагрузки</param>
        /// <param name="pOverflow">Профиль нагрузки переполнен (признак того, что в памяти ПУ были потеряны записи)</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryReadEnergyMonth(uint index, int startTime, int endTime, IntPtr pRecords, uint profilePointsCount, ref uint pRecordsCount, ref bool pOverflow);

        /// <summary>
        /// Чтение дня начала расчетного периода.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="billingDay">День начала расчетного периода</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryReadBillingDay(uint index, ref byte billingDay);

        /// <summary>
        /// Запись дня начала расчётного периода.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="billingDay">День начала расчетного периода</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryWriteBillingDay(uint index, byte billingDay);

        /// <summary>
        /// Чтение записей расширенного журнала событий.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="readParams">Параметры для того, чтобы подставить обработчик, журнал и выбрать запись журнала</param>
        /// <param name="pEvents">Записи журнала событий</param>
        /// <param name="eventsCount">Количество записей в журнале событий</param>
        /// <param name="pCount">Количество собыйтий</param>
        /// <param name="pOverflow">Признак сброса потери записи</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryReadEvents(uint index, EnergySharedReadEventsParams readParams, IntPtr pEvents, uint eventsCount, ref uint pCount, ref bool pOverflow);
        
        /// <summary>
        /// Чтение тарифного расписания.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="scheduleParams">Параметры тарифного расписания</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryReadTariffSchedule(uint index, ref EnergySharedScheduleParams scheduleParams);

        /// <summary>
        /// Запись тарифного расписания.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="startTime">Начальное время календаря </param>
        /// <param name="scheduleParams">Параметры тарифного расписания</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryWriteTariffSchedule(uint index, ref NativeDateTime startTime, ref EnergySharedScheduleParams scheduleParams);

        /// <summary>
        /// Смена пароля уровня доступа счетчика Меркурий.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="accessLevelTwo">Уровень доступа true=Второй, false=Первый</param>
        /// <param name="password">Пароль</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryChangePassword(uint index, bool accessLevelTwo, string password);

        /// <summary>
        /// Чтения версий ПО для Протокола Пропиетарный “Меркурий”.
        /// </summary>
        /// <param name="index">Индекс интерфейса для работы с прибором учета</param>
        /// <param name="versions">Список версий ПО</param>
        /// <returns></returns>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MercuryReadRealSoftwareVersions(uint index, IntPtr versions);

    }
}
