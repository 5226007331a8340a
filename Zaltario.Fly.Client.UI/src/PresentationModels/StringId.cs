/*
 * Maps each key the interface uses for on-screen text to that text in five languages: every member
 * carries a StringValue attribute whose English, Serbian, Chinese, Macedonian and Albanian
 * properties hold the same message, so code passes the enum member around and the wording stays in
 * this one place. Members take implicit integer values from zero in declaration order, so
 * inserting, removing or reordering a member shifts the number of every member after it wherever
 * that number is stored or compared. Some texts hold indexed placeholders such as {0}, {1} and {2}
 * for the caller to fill. Every language keeps the same indexes even where the sentence order
 * differs. Several members carry identical text, so each must be edited on its own.
 */
namespace Zaltario.Fly.Client.UI.PresentationModels
{
    /// <summary>
    /// Keys for localized text; each needs an entry in every supported language.
    /// </summary>
    public enum StringId
    {
        // generic
        [StringValue(English = "Pairing failed", Serbian = "Uparivanje nije uspelo", Chinese = "配对失败", Macedonian = "Поврзувањето не успеа", Albanian = "Çiftimi dështoi")]
        PairingErrorTitle,
        /// <summary>
        /// Pairs with PairingErrorTitle above it. Titles are short phrases with no final period,
        /// while messages are full sentences ending in one, and the same split repeats for the
        /// printer pairs further down.
        /// </summary>
        [StringValue(English = "The server did not accept the access code.", Serbian = "Server nije prihvatio pristupni kod.", Chinese = "服务器未接受访问码。", Macedonian = "Серверот не го прифати кодот за пристап.", Albanian = "Serveri nuk e pranoi kodin e hyrjes.")]
        PairingErrorMessage,
        [StringValue(English = "The server address is not valid.", Serbian = "Adresa servera nije ispravna.", Chinese = "服务器地址无效。", Macedonian = "Адресата на серверот не е валидна.", Albanian = "Adresa e serverit nuk është e vlefshme.")]
        MalformedServerAddress,
        /// <summary>
        /// The app name stays untranslated inside every language variant, so a rename has to be
        /// made in all five strings.
        /// </summary>
        [StringValue(English = "This barcode is not for Zaltario Fly.", Serbian = "Ovaj bar kod nije za Zaltario Fly.", Chinese = "此条码不属于 Zaltario Fly。", Macedonian = "Овој баркод не е за Zaltario Fly.", Albanian = "Ky barkod nuk është për Zaltario Fly.")]
        NotAppBarcode,
        /// <summary>
        /// Differs from NotAppBarcode: that text says the barcode belongs to something else, while
        /// this one says its content is not valid.
        /// </summary>
        [StringValue(English = "The barcode content is not valid.", Serbian = "Sadržaj bar koda nije ispravan.", Chinese = "条码内容无效。", Macedonian = "Содржината на баркодот не е валидна.", Albanian = "Përmbajtja e barkodit nuk është e vlefshme.")]
        InvalidBarcodeContent,
        /// <summary>
        /// Worded as a question for a yes/no prompt. The matching action label is Unpair further
        /// down.
        /// </summary>
        [StringValue(English = "Remove the pairing of this device?", Serbian = "Ukloniti uparivanje ovog uređaja?", Chinese = "要解除此设备的配对吗？", Macedonian = "Да се отстрани поврзувањето на овој уред?", Albanian = "Të hiqet çiftimi i kësaj pajisjeje?")]
        ConfirmUnpair,
        /// <summary>
        /// Button labels from here to IgnoreAndContinue have no final punctuation, unlike the
        /// sentence messages.
        /// </summary>
        [StringValue(English = "OK", Serbian = "U redu", Chinese = "确定", Macedonian = "Во ред", Albanian = "Në rregull")]
        Ok,
        [StringValue(English = "Cancel", Serbian = "Otkaži", Chinese = "取消", Macedonian = "Откажи", Albanian = "Anulo")]
        Cancel,
        [StringValue(English = "Confirm", Serbian = "Potvrdi", Chinese = "确认", Macedonian = "Потврди", Albanian = "Konfirmo")]
        Confirm,
        [StringValue(English = "Back", Serbian = "Nazad", Chinese = "返回", Macedonian = "Назад", Albanian = "Prapa")]
        Back,
        [StringValue(English = "Yes", Serbian = "Da", Chinese = "是", Macedonian = "Да", Albanian = "Po")]
        Yes,
        [StringValue(English = "No", Serbian = "Ne", Chinese = "否", Macedonian = "Не", Albanian = "Jo")]
        No,
        /// <summary>
        /// Retry, ConnectionErrorTryAgain and TryAgain have the same Serbian, Chinese, Macedonian
        /// and Albanian text. Only the English differs, "Retry" here against "Try again" for the
        /// other two.
        /// </summary>
        [StringValue(English = "Retry", Serbian = "Pokušaj ponovo", Chinese = "重试", Macedonian = "Обиди се повторно", Albanian = "Provo përsëri")]
        Retry,
        [StringValue(English = "Ignore", Serbian = "Zanemari", Chinese = "忽略", Macedonian = "Игнорирај", Albanian = "Shpërfill")]
        Ignore,
        [StringValue(English = "Ignore and continue", Serbian = "Zanemari i nastavi", Chinese = "忽略并继续", Macedonian = "Игнорирај и продолжи", Albanian = "Shpërfill dhe vazhdo")]
        IgnoreAndContinue,
        [StringValue(English = "The device is paired.", Serbian = "Uređaj je uparen.", Chinese = "设备已配对。", Macedonian = "Уредот е поврзан.", Albanian = "Pajisja u çiftua.")]
        Paired,
        /// <summary>
        /// Every variant ends in a colon so that detail text can follow it directly: a colon plus a
        /// space in four languages, and in Chinese a full-width colon with no space.
        /// </summary>
        [StringValue(English = "Communication error: ", Serbian = "Greška u komunikaciji: ", Chinese = "通信错误：", Macedonian = "Грешка во комуникацијата: ", Albanian = "Gabim në komunikim: ")]
        CommunicationError,
        [StringValue(English = "Logging in...", Serbian = "Prijavljivanje...", Chinese = "正在登录...", Macedonian = "Најавување...", Albanian = "Duke u identifikuar...")]
        LoggingIn,
        [StringValue(English = "Initializing...", Serbian = "Pokretanje...", Chinese = "正在初始化...", Macedonian = "Иницијализирање...", Albanian = "Duke u nisur...")]
        Initializing,
        /// <summary>
        /// The text speaks of the network in general, not of any one kind of connection.
        /// </summary>
        [StringValue(English = "Waiting for the network...", Serbian = "Čekanje na mrežu...", Chinese = "正在等待网络...", Macedonian = "Се чека мрежата...", Albanian = "Në pritje të rrjetit...")]
        WaitingForEthernet,
        [StringValue(English = "The user is already logged in.", Serbian = "Korisnik je već prijavljen.", Chinese = "用户已登录。", Macedonian = "Корисникот е веќе најавен.", Albanian = "Përdoruesi është tashmë i identifikuar.")]
        AlreadyLoggedIn,
        /// <summary>
        /// Same text in all five languages as WrongPinCode, so the screen alone cannot tell which
        /// key produced it.
        /// </summary>
        [StringValue(English = "Wrong PIN.", Serbian = "Pogrešan PIN.", Chinese = "PIN 错误。", Macedonian = "Погрешен PIN.", Albanian = "PIN i gabuar.")]
        WrongPassword,
        [StringValue(English = "Access denied.", Serbian = "Pristup odbijen.", Chinese = "拒绝访问。", Macedonian = "Пристапот е одбиен.", Albanian = "Hyrja u refuzua.")]
        AccessDenied,
        [StringValue(English = "Try again", Serbian = "Pokušaj ponovo", Chinese = "重试", Macedonian = "Обиди се повторно", Albanian = "Provo përsëri")]
        ConnectionErrorTryAgain,
        /// <summary>
        /// Although the key ends in Cancel, its text is "Close" in English, and it is a separate
        /// entry from the Cancel button label above.
        /// </summary>
        [StringValue(English = "Close", Serbian = "Zatvori", Chinese = "关闭", Macedonian = "Затвори", Albanian = "Mbyll")]
        ConnectionErrorCancel,
        [StringValue(English = "The order is empty.", Serbian = "Porudžbina je prazna.", Chinese = "订单为空。", Macedonian = "Нарачката е празна.", Albanian = "Porosia është bosh.")]
        OrderIsEmpty,
        [StringValue(English = "The order is sent.", Serbian = "Porudžbina je poslata.", Chinese = "订单已发送。", Macedonian = "Нарачката е испратена.", Albanian = "Porosia u dërgua.")]
        OrderIssued,
        /// <summary>
        /// The text reports items sent to the kitchen; OrderIssued above covers a whole order being
        /// sent.
        /// </summary>
        [StringValue(English = "Sent to the kitchen.", Serbian = "Poslato u kuhinju.", Chinese = "已发送到厨房。", Macedonian = "Испратено во кујната.", Albanian = "U dërgua në kuzhinë.")]
        ItemsFired,
        /// <summary>
        /// Near twin of QuantityNotZero further down. The English differs only in "cannot" against
        /// "must not", and the Serbian in "ne može" against "ne sme".
        /// </summary>
        [StringValue(English = "The quantity cannot be zero.", Serbian = "Količina ne može biti nula.", Chinese = "数量不能为零。", Macedonian = "Количината не може да биде нула.", Albanian = "Sasia nuk mund të jetë zero.")]
        QuantityCannotBeZero,
        /// <summary>
        /// Covers selling an item whose price is 0. CannotSetItemPriceZero further down covers
        /// entering such a price.
        /// </summary>
        [StringValue(English = "An item priced 0 cannot be sold.", Serbian = "Artikal sa cenom 0 ne može da se prodaje.", Chinese = "价格为 0 的商品不能出售。", Macedonian = "Артикл со цена 0 не може да се продава.", Albanian = "Një artikull me çmim 0 nuk mund të shitet.")]
        CannotSellItemPriceZero,
        [StringValue(English = "The same item cannot be sold at another price.", Serbian = "Isti artikal ne može da se prodaje po drugoj ceni.", Chinese = "同一商品不能以其他价格出售。", Macedonian = "Истиот артикл не може да се продава по друга цена.", Albanian = "I njëjti artikull nuk mund të shitet me çmim tjetër.")]
        CannotSellSameItemDifferentPrice,
        [StringValue(English = "The receipt is issued.", Serbian = "Račun je izdat.", Chinese = "收据已开具。", Macedonian = "Сметката е издадена.", Albanian = "Fatura u lëshua.")]
        ReceiptIssued,
        [StringValue(English = "Connection error.", Serbian = "Greška u vezi.", Chinese = "连接错误。", Macedonian = "Грешка во врската.", Albanian = "Gabim në lidhje.")]
        ConnectionError,
        [StringValue(English = "The item is cancelled.", Serbian = "Stavka je stornirana.", Chinese = "项目已取消。", Macedonian = "Ставката е сторнирана.", Albanian = "Artikulli u anulua.")]
        ItemCancelled,
        [StringValue(English = "The order is cancelled.", Serbian = "Porudžbina je stornirana.", Chinese = "订单已取消。", Macedonian = "Нарачката е сторнирана.", Albanian = "Porosia u anulua.")]
        OrderCancelled,
        /// <summary>
        /// Needs three values: what is moved, the source and the target. If filled with
        /// string.Format, fewer than three arguments throw a FormatException because index 2 would
        /// have no match.
        /// </summary>
        [StringValue(English = "Transfer {0} from {1} to {2}?", Serbian = "Prebaciti {0} sa {1} na {2}?", Chinese = "将 {0} 从 {1} 转到 {2}？", Macedonian = "Да се префрли {0} од {1} на {2}?", Albanian = "Të kalohet {0} nga {1} te {2}?")]
        TransferChargesConfirmation,
        [StringValue(English = "The groups are joined.", Serbian = "Grupe su spojene.", Chinese = "组已合并。", Macedonian = "Групите се споени.", Albanian = "Grupet u bashkuan.")]
        GroupsJoined,
        /// <summary>
        /// States that the amount falls short of the order total; the text carries no figures.
        /// </summary>
        [StringValue(English = "The amount does not cover the whole order.", Serbian = "Iznos ne pokriva celu porudžbinu.", Chinese = "金额不足以支付整个订单。", Macedonian = "Износот не ја покрива целата нарачка.", Albanian = "Shuma nuk e mbulon gjithë porosinë.")]
        PaymentAmountDoesNotCoverTheEntireOrder,
        /// <summary>
        /// Tells the user the access code can be scanned or typed. PairingErrorMessage is the text
        /// for a code the server rejects.
        /// </summary>
        [StringValue(English = "Scan or enter the access code from the server.", Serbian = "Skenirajte ili unesite pristupni kod sa servera.", Chinese = "扫描或输入服务器的访问码。", Macedonian = "Скенирајте или внесете го кодот за пристап од серверот.", Albanian = "Skanoni ose shkruani kodin e hyrjes nga serveri.")]
        PairingInstructions,
        [StringValue(English = "Scan the card.", Serbian = "Skenirajte karticu.", Chinese = "请扫描卡片。", Macedonian = "Скенирајте ја картичката.", Albanian = "Skanoni kartën.")]
        ScanCardInstructions,
        [StringValue(English = "Enter the PIN.", Serbian = "Unesite PIN.", Chinese = "请输入 PIN。", Macedonian = "Внесете го PIN-от.", Albanian = "Shkruani PIN-in.")]
        EnterPinCode,
        /// <summary>
        /// A general unknown-barcode text, distinct from NotAppBarcode and InvalidBarcodeContent,
        /// which name a specific cause.
        /// </summary>
        [StringValue(English = "Unknown barcode.", Serbian = "Nepoznat bar kod.", Chinese = "未知条码。", Macedonian = "Непознат баркод.", Albanian = "Barkod i panjohur.")]
        WrongBarCode,
        [StringValue(English = "Wrong PIN.", Serbian = "Pogrešan PIN.", Chinese = "PIN 错误。", Macedonian = "Погрешен PIN.", Albanian = "PIN i gabuar.")]
        WrongPinCode,
        /// <summary>
        /// The key says Id, but the text in every language speaks of an unknown card.
        /// </summary>
        [StringValue(English = "Unknown card.", Serbian = "Nepoznata kartica.", Chinese = "未知卡片。", Macedonian = "Непозната картичка.", Albanian = "Kartë e panjohur.")]
        WrongId,
        [StringValue(English = "Select the table to transfer the charges to.", Serbian = "Izaberite sto na koji se prebacuje račun.", Chinese = "请选择要转入费用的桌台。", Macedonian = "Изберете ја масата на која се префрла сметката.", Albanian = "Zgjidhni tryezën ku kalohet llogaria.")]
        SelectTableToTransferCharges,
        [StringValue(English = "Printed.", Serbian = "Odštampano.", Chinese = "打印成功。", Macedonian = "Отпечатено.", Albanian = "U printua.")]
        PrintingSuccessful,
        [StringValue(English = "Printing failed.", Serbian = "Štampanje nije uspelo.", Chinese = "打印失败。", Macedonian = "Печатењето не успеа.", Albanian = "Printimi dështoi.")]
        PrintingFailed,
        /// <summary>
        /// Separate from TransferChargesNotAvailable: this one is about the target being the source
        /// table itself.
        /// </summary>
        [StringValue(English = "The charges cannot go to the same table.", Serbian = "Račun ne može da se prebaci na isti sto.", Chinese = "费用不能转到同一桌台。", Macedonian = "Сметката не може да се префрли на истата маса.", Albanian = "Llogaria nuk mund të kalohet në të njëjtën tryezë.")]
        CannotTransferChargesToTheSameTable,
        /// <summary>
        /// One placeholder, {0}, placed at the end in English, Serbian, Macedonian and Albanian and
        /// mid-sentence in Chinese. Callers must supply exactly one value.
        /// </summary>
        [StringValue(English = "Enter the PIN of {0}.", Serbian = "Unesite PIN za {0}.", Chinese = "请输入 {0} 的 PIN。", Macedonian = "Внесете го PIN-от за {0}.", Albanian = "Shkruani PIN-in e {0}.")]
        EnterPinForUser,
        [StringValue(English = "The table must be empty.", Serbian = "Sto mora biti prazan.", Chinese = "桌台必须为空。", Macedonian = "Масата мора да биде празна.", Albanian = "Tryeza duhet të jetë bosh.")]
        TableMustBeEmpty,
        [StringValue(English = "Connected to the server.", Serbian = "Veza sa serverom je uspostavljena.", Chinese = "已连接到服务器。", Macedonian = "Поврзано со серверот.", Albanian = "U lidh me serverin.")]
        ConnectionSuccessful,
        /// <summary>
        /// From the wording, {0} is the installed version and {1} the required one. For example,
        /// "1.2" and "1.3" give "Version 1.2 must be updated to 1.3."
        /// </summary>
        [StringValue(English = "Version {0} must be updated to {1}.", Serbian = "Verzija {0} mora se ažurirati na {1}.", Chinese = "版本 {0} 必须更新到 {1}。", Macedonian = "Верзијата {0} мора да се ажурира на {1}.", Albanian = "Versioni {0} duhet përditësuar në {1}.")]
        UpdateRequired,
        /// <summary>
        /// The text shows {1} before {0}, but the indexes mean the same as in UpdateRequired, so
        /// callers pass the installed version first. For example, "1.2" and "1.3" give "Version 1.3
        /// is available (you have 1.2). Update now?"
        /// </summary>
        [StringValue(English = "Version {1} is available (you have {0}). Update now?", Serbian = "Dostupna je verzija {1} (imate {0}). Ažurirati sada?", Chinese = "有新版本 {1}（当前 {0}）。现在更新吗？", Macedonian = "Достапна е верзијата {1} (имате {0}). Да се ажурира сега?", Albanian = "Versioni {1} është i disponueshëm (keni {0}). Të përditësohet tani?")]
        UpdateAvailable,
        /// <summary>
        /// Covers a download that finished but whose update did not start. UpdateDownloadFailed
        /// covers a download that did not finish.
        /// </summary>
        [StringValue(English = "The update was downloaded but could not start.", Serbian = "Ažuriranje je preuzeto, ali nije pokrenuto.", Chinese = "更新已下载但无法启动。", Macedonian = "Ажурирањето е преземено, но не се стартуваше.", Albanian = "Përditësimi u shkarkua, por nuk u nis.")]
        UpdateDownloadedButFailedToStart,
        [StringValue(English = "Try again", Serbian = "Pokušaj ponovo", Chinese = "重试", Macedonian = "Обиди се повторно", Albanian = "Provo përsëri")]
        TryAgain,
        [StringValue(English = "The update could not be downloaded.", Serbian = "Ažuriranje nije preuzeto.", Chinese = "无法下载更新。", Macedonian = "Ажурирањето не можеше да се преземе.", Albanian = "Përditësimi nuk u shkarkua.")]
        UpdateDownloadFailed,
        [StringValue(English = "Unpair", Serbian = "Ukloni uparivanje", Chinese = "解除配对", Macedonian = "Отстрани поврзување", Albanian = "Hiq çiftimin")]
        Unpair,
        /// <summary>
        /// Warning and Error are single words suited to dialog titles.
        /// </summary>
        [StringValue(English = "Warning", Serbian = "Upozorenje", Chinese = "警告", Macedonian = "Предупредување", Albanian = "Paralajmërim")]
        Warning,
        [StringValue(English = "Error", Serbian = "Greška", Chinese = "错误", Macedonian = "Грешка", Albanian = "Gabim")]
        Error,
        [StringValue(English = "There are no groups.", Serbian = "Nema grupa.", Chinese = "没有组。", Macedonian = "Нема групи.", Albanian = "Nuk ka grupe.")]
        NoGroupsDetected,
        /// <summary>
        /// Progress texts such as this one, LoggingIn and TransferingCharges end in three dots in
        /// every language except Chinese, where the dots follow the Chinese text directly.
        /// </summary>
        [StringValue(English = "Downloading the update...", Serbian = "Preuzimanje ažuriranja...", Chinese = "正在下载更新...", Macedonian = "Се презема ажурирањето...", Albanian = "Duke shkarkuar përditësimin...")]
        DownloadingUpdate,
        [StringValue(English = "The guest is added.", Serbian = "Gost je dodat.", Chinese = "已添加客人。", Macedonian = "Гостинот е додаден.", Albanian = "Mysafiri u shtua.")]
        GuestSuccessfullyAdded,
        [StringValue(English = "The guest could not be added.", Serbian = "Gost nije dodat.", Chinese = "无法添加客人。", Macedonian = "Гостинот не можеше да се додаде.", Albanian = "Mysafiri nuk u shtua.")]
        AddingGuestFailed,
        /// <summary>
        /// The text says only "Remove the account".
        /// </summary>
        [StringValue(English = "Remove the account", Serbian = "Ukloni nalog", Chinese = "删除账户", Macedonian = "Отстрани сметка", Albanian = "Hiq llogarinë")]
        RemoveFlyAccount,
        [StringValue(English = "Remove the discount?", Serbian = "Ukloniti popust?", Chinese = "要取消折扣吗？", Macedonian = "Да се отстрани попустот?", Albanian = "Të hiqet zbritja?")]
        ConfirmRemoveDiscount,
        [StringValue(English = "Remove the guest?", Serbian = "Ukloniti gosta?", Chinese = "要移除客人吗？", Macedonian = "Да се отстрани гостинот?", Albanian = "Të hiqet mysafiri?")]
        ConfirmRemoveClient,
        /// <summary>
        /// Although the key ends in Code, the text is only the word "Table".
        /// </summary>
        [StringValue(English = "Table", Serbian = "Sto", Chinese = "桌台", Macedonian = "Маса", Albanian = "Tryeza")]
        TableCode,
        [StringValue(English = "Describe the problem", Serbian = "Opišite problem", Chinese = "请描述问题", Macedonian = "Опишете го проблемот", Albanian = "Përshkruani problemin")]
        ProblemDescription,
        /// <summary>
        /// The text asks for a longer description but names no minimum length.
        /// </summary>
        [StringValue(English = "Please write a longer description.", Serbian = "Napišite duži opis.", Chinese = "请写得更详细一些。", Macedonian = "Напишете подолг опис.", Albanian = "Shkruani një përshkrim më të gjatë.")]
        MinCharsProblemDesc,
        /// <summary>
        /// States the rule for whole quantities, for example 3 but not 2.5.
        /// </summary>
        [StringValue(English = "The value must be a whole number.", Serbian = "Vrednost mora biti ceo broj.", Chinese = "数值必须为整数。", Macedonian = "Вредноста мора да биде цел број.", Albanian = "Vlera duhet të jetë numër i plotë.")]
        ValueMustBeInteger,
        /// <summary>
        /// The looser rule next to ValueMustBeInteger: by its wording 2.5 fits and 2.25 does not.
        /// </summary>
        [StringValue(English = "The value must be a whole number or a half.", Serbian = "Vrednost mora biti ceo broj ili polovina.", Chinese = "数值必须为整数或半数。", Macedonian = "Вредноста мора да биде цел број или половина.", Albanian = "Vlera duhet të jetë numër i plotë ose gjysmë.")]
        ValueMustBeIntegerOrHalf,
        [StringValue(English = "Choose the required modifiers.", Serbian = "Izaberite obavezne dodatke.", Chinese = "请选择必选的附加项。", Macedonian = "Изберете ги задолжителните додатоци.", Albanian = "Zgjidhni shtesat e detyrueshme.")]
        ModifiersMandatory,
        [StringValue(English = "The quantity must not be zero.", Serbian = "Količina ne sme biti nula.", Chinese = "数量不得为零。", Macedonian = "Количината не смее да биде нула.", Albanian = "Sasia nuk duhet të jetë zero.")]
        QuantityNotZero,
        [StringValue(English = "Guest name", Serbian = "Ime gosta", Chinese = "客人姓名", Macedonian = "Име на гостинот", Albanian = "Emri i mysafirit")]
        InputGuestName,
        /// <summary>
        /// Same placeholders and meaning as UpdateRequired, but the text tells the user to ask the
        /// administrator. The word Orderman matches a member of the AccountType enum.
        /// </summary>
        [StringValue(English = "Version {0} must be updated to {1}; ask the administrator.", Serbian = "Verzija {0} mora se ažurirati na {1}; obratite se administratoru.", Chinese = "版本 {0} 必须更新到 {1}，请联系管理员。", Macedonian = "Верзијата {0} мора да се ажурира на {1}; обратете се до администраторот.", Albanian = "Versioni {0} duhet përditësuar në {1}; pyesni administratorin.")]
        UpdateRequiredOrderman,
        /// <summary>
        /// Same placeholders as UpdateAvailable, with {1} still written first. The question is
        /// replaced by a referral to the administrator.
        /// </summary>
        [StringValue(English = "Version {1} is available (you have {0}); ask the administrator.", Serbian = "Dostupna je verzija {1} (imate {0}); obratite se administratoru.", Chinese = "有新版本 {1}（当前 {0}），请联系管理员。", Macedonian = "Достапна е верзијата {1} (имате {0}); обратете се до администраторот.", Albanian = "Versioni {1} është i disponueshëm (keni {0}); pyesni administratorin.")]
        UpdateAvailableOrderman,
        [StringValue(English = "Change the workstation", Serbian = "Promeni radnu stanicu", Chinese = "更换工作站", Macedonian = "Промени работна станица", Albanian = "Ndrysho stacionin e punës")]
        WorkStationChange,
        [StringValue(English = "Transferring the charges...", Serbian = "Prebacivanje računa...", Chinese = "正在转移费用...", Macedonian = "Се префрла сметката...", Albanian = "Duke kaluar llogarinë...")]
        TransferingCharges,
        /// <summary>
        /// Refuses any transfer from this table. CannotTransferChargesToTheSameTable refuses one
        /// particular target.
        /// </summary>
        [StringValue(English = "The charges of this table cannot be transferred.", Serbian = "Račun ovog stola ne može da se prebaci.", Chinese = "此桌台的费用无法转移。", Macedonian = "Сметката на оваа маса не може да се префрли.", Albanian = "Llogaria e kësaj tryeze nuk mund të kalohet.")]
        TransferChargesNotAvailable,
        /// <summary>
        /// Member names are used as keys, so their spelling must stay as it is.
        /// </summary>
        [StringValue(English = "The number of guests must be greater than zero.", Serbian = "Broj gostiju mora biti veći od nule.", Chinese = "客人数量必须大于零。", Macedonian = "Бројот на гости мора да биде поголем од нула.", Albanian = "Numri i mysafirëve duhet të jetë më i madh se zero.")]
        NumberOfGuestsMustBeGraterThanZero,
        [StringValue(English = "You do not have the right to do this.", Serbian = "Nemate pravo na ovu radnju.", Chinese = "您没有执行此操作的权限。", Macedonian = "Немате право на ова дејство.", Albanian = "Nuk keni të drejtë për këtë veprim.")]
        PrivilegesMissing,
        /// <summary>
        /// The discount texts from here to DiscountOverMaxValue describe three separate checks:
        /// below zero, above 100%, and above a configured maximum that may lie under 100%.
        /// </summary>
        [StringValue(English = "The discount cannot be below zero.", Serbian = "Popust ne može biti manji od nule.", Chinese = "折扣不能小于零。", Macedonian = "Попустот не може да биде помал од нула.", Albanian = "Zbritja nuk mund të jetë nën zero.")]
        DiscountLowerThanZero,
        /// <summary>
        /// Written as a percentage limit; the Chinese, Serbian and other variants all keep the
        /// figure "100%".
        /// </summary>
        [StringValue(English = "The discount cannot be over 100%.", Serbian = "Popust ne može biti veći od 100%.", Chinese = "折扣不能超过 100%。", Macedonian = "Попустот не може да биде поголем од 100%.", Albanian = "Zbritja nuk mund të jetë mbi 100%.")]
        DiscountOverOneHundreth,
        /// <summary>
        /// The text gives no value for the maximum, so a user only learns the limit was passed.
        /// </summary>
        [StringValue(English = "The discount is over the allowed maximum.", Serbian = "Popust je veći od dozvoljenog.", Chinese = "折扣超过允许的最大值。", Macedonian = "Попустот е поголем од дозволениот.", Albanian = "Zbritja është mbi maksimumin e lejuar.")]
        DiscountOverMaxValue,
        /// <summary>
        /// The catch-all text for a discount that failed for a reason not covered by the range
        /// messages above.
        /// </summary>
        [StringValue(English = "The discount could not be applied.", Serbian = "Popust nije primenjen.", Chinese = "无法应用折扣。", Macedonian = "Попустот не можеше да се примени.", Albanian = "Zbritja nuk u zbatua.")]
        UnexpectedErrorApplyingDiscount,
        /// <summary>
        /// Ties the lock to an interim bill in every language.
        /// </summary>
        [StringValue(English = "The table is locked by an interim bill.", Serbian = "Sto je zaključan međuračunom.", Chinese = "该桌台因预结单而被锁定。", Macedonian = "Масата е заклучена со меѓусметка.", Albanian = "Tryeza është e kyçur nga një faturë e ndërmjetme.")]
        TableLockedError,
        /// <summary>
        /// The price rule in this text is greater than zero, while CannotSellItemPriceZero speaks
        /// only of a price of exactly 0.
        /// </summary>
        [StringValue(English = "The price must be greater than zero.", Serbian = "Cena mora biti veća od nule.", Chinese = "价格必须大于零。", Macedonian = "Цената мора да биде поголема од нула.", Albanian = "Çmimi duhet të jetë më i madh se zero.")]
        CannotSetItemPriceZero,

        // order
        [StringValue(English = "Takeaway", Serbian = "Za poneti", Chinese = "外带", Macedonian = "За носење", Albanian = "Për ta marrë me vete")]
        TakeawayTrue,
        /// <summary>
        /// TakeawayTrue and TakeawayFalse label the two states of one takeaway choice: "Takeaway"
        /// for true and "Eat in" for false.
        /// </summary>
        [StringValue(English = "Eat in", Serbian = "Za ovde", Chinese = "堂食", Macedonian = "За тука", Albanian = "Për këtu")]
        TakeawayFalse,
        /// <summary>
        /// A short title without a period, paired with PrinterOfflineOrOutOfPaperMessage, which
        /// names the two causes: the printer is off or out of paper.
        /// </summary>
        [StringValue(English = "Printer not ready", Serbian = "Štampač nije spreman", Chinese = "打印机未就绪", Macedonian = "Печатачот не е подготвен", Albanian = "Printeri nuk është gati")]
        PrinterOfflineOrOutOfPaper,
        [StringValue(English = "The printer is off or out of paper.", Serbian = "Štampač je isključen ili nema papira.", Chinese = "打印机已关闭或缺纸。", Macedonian = "Печатачот е исклучен или нема хартија.", Albanian = "Printeri është i fikur ose pa letër.")]
        PrinterOfflineOrOutOfPaperMessage,
        /// <summary>
        /// A short title paired with PrinterOnlineErrorMessage. The message only says the printer
        /// reported an error and gives no cause.
        /// </summary>
        [StringValue(English = "Printer error", Serbian = "Greška štampača", Chinese = "打印机错误", Macedonian = "Грешка на печатачот", Albanian = "Gabim i printerit")]
        PrinterOnlineError,
        [StringValue(English = "The printer reported an error.", Serbian = "Štampač je prijavio grešku.", Chinese = "打印机报告了错误。", Macedonian = "Печатачот пријави грешка.", Albanian = "Printeri raportoi një gabim.")]
        PrinterOnlineErrorMessage,
        /// <summary>
        /// Despite the key's wording, the text only says there is nothing to print.
        /// </summary>
        [StringValue(English = "There is nothing to print.", Serbian = "Nema ništa za štampu.", Chinese = "没有可打印的内容。", Macedonian = "Нема ништо за печатење.", Albanian = "Nuk ka asgjë për të printuar.")]
        PrinterReceiptJsonEmpty,

        // payment
        [StringValue(English = "Processing the payment...", Serbian = "Obrada plaćanja...", Chinese = "正在处理付款...", Macedonian = "Се обработува плаќањето...", Albanian = "Duke përpunuar pagesën...")]
        PaymentProcessingPayment,
        /// <summary>
        /// The payment texts from here on are full sentences ending in a period, each naming one
        /// outcome: cancelled, rejected, network error, timeout or interrupted.
        /// </summary>
        [StringValue(English = "The payment was cancelled.", Serbian = "Plaćanje je otkazano.", Chinese = "付款已取消。", Macedonian = "Плаќањето е откажано.", Albanian = "Pagesa u anulua.")]
        PaymentUserCanceled,
        [StringValue(English = "The payment was rejected.", Serbian = "Plaćanje je odbijeno.", Chinese = "付款被拒绝。", Macedonian = "Плаќањето е одбиено.", Albanian = "Pagesa u refuzua.")]
        PaymentRejectedMessage,
        [StringValue(English = "The payment failed: network error.", Serbian = "Plaćanje nije uspelo: greška mreže.", Chinese = "付款失败：网络错误。", Macedonian = "Плаќањето не успеа: мрежна грешка.", Albanian = "Pagesa dështoi: gabim rrjeti.")]
        PaymentNetworkErrorMessage,
        /// <summary>
        /// Covers a payment that timed out. PaymentInterruptedByCallerMessage below covers one that
        /// was stopped while in progress.
        /// </summary>
        [StringValue(English = "The payment timed out.", Serbian = "Vreme za plaćanje je isteklo.", Chinese = "付款超时。", Macedonian = "Времето за плаќање истече.", Albanian = "Koha për pagesën mbaroi.")]
        PaymentTimeoutMessage,
        [StringValue(English = "The payment was interrupted.", Serbian = "Plaćanje je prekinuto.", Chinese = "付款被中断。", Macedonian = "Плаќањето е прекинато.", Albanian = "Pagesa u ndërpre.")]
        PaymentInterruptedByCallerMessage,
        // logs
        [StringValue(English = "Send the log to support", Serbian = "Pošalji log podršci", Chinese = "将日志发送给支持人员", Macedonian = "Испрати го логот до поддршка", Albanian = "Dërgo regjistrin te mbështetja")]
        SendLogsToSupport,
        /// <summary>
        /// Last member, with no trailing comma, so adding a member after it means adding a comma
        /// here. Its implicit value equals the count of members above it.
        /// </summary>
        [StringValue(English = "Send", Serbian = "Pošalji", Chinese = "发送", Macedonian = "Испрати", Albanian = "Dërgo")]
        Send
    }
}
