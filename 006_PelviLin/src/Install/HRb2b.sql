-- HRb2b database: tables, stored procedures and the rows the site needs to start (run once at first start)
CREATE TABLE HR_CompanyUser (UserId int primary key, UserName nvarchar(50), Password nvarchar(50), Question nvarchar(100), Result nvarchar(100), State int default 1, MemberType int default 1, Template nvarchar(50), SelectCss nvarchar(50), AccountCent int default 0, loginNum int default 0, hitNum int default 0, IsTop int default 0, TrustLevel int default 0, last_LoginDate datetime, last_ip nvarchar(50), BeginDate datetime default getdate(), EndDate datetime)
GO
CREATE TABLE HR_CompanyInfor (UserId int primary key, CompanyName nvarchar(100), CompanyType nvarchar(50), BusinessModel nvarchar(50), Address nvarchar(200), MainDirection nvarchar(200), SaleProduct nvarchar(500), BuyProduct nvarchar(500), ComanyIntro ntext, ShortComanyIntro nvarchar(500), RealName nvarchar(50), Sex nvarchar(10), Department nvarchar(50), Email nvarchar(100), Tel nvarchar(50), Fax nvarchar(50), Phone nvarchar(50), qq nvarchar(50), Website nvarchar(200), WindowTitle nvarchar(200), LogoImageName nvarchar(100), SignImageName nvarchar(100), CompanyImageName nvarchar(100), CountryID int, ProvinceID int, CityID int, TownID int, BigId int, MediumId int default 0, SmallId int default 0)
GO
CREATE TABLE HR_WareInfor (WareId int primary key, UserId int, BigId int, MediumId int, SmallId int, MyClassId int, State int default 1, IsTop int default 0, KeyPriceLevel int, ForKeyTwo int, KeyPrice int, WebSiteShow int default 0, Price nvarchar(50), ProxyBaseMoney money, ProxyMustMoney money, ProxyJoinMoney money, UpdateDate datetime default getdate(), EndDate datetime, WareStyle nvarchar(20), WareType nvarchar(20), WareTitle nvarchar(200), WareKey nvarchar(200), ShortContent nvarchar(500), Content ntext, Units nvarchar(20), SmallOrderNum nvarchar(50), GoodsTotal nvarchar(50), BuyNum nvarchar(50), ImageName1 nvarchar(100), ImageWatermark int default 0, Brand nvarchar(100), Model nvarchar(100), UserPeriod nvarchar(50), SendPeriod nvarchar(100), BuyPacking nvarchar(200), BuyPriceRemark nvarchar(500), BuySpecification nvarchar(200))
GO
CREATE TABLE HR_WareClass (WareClassId int primary key, ParentID int default 0, Name nvarchar(50), ClassSort int default 1, IsShow int default 1)
GO
CREATE TABLE HR_WareMyClass (MyClassId int primary key, UserId int, MyClassName nvarchar(50), ClassSort int default 1)
GO
CREATE TABLE HR_AreaInfor (Id int primary key, ParentID int default 0, Name nvarchar(50), ClassSort int default 1, HotArea int default 0)
GO
CREATE TABLE HR_WareStyle (WareStyleId int, WareStyle nvarchar(50))
GO
CREATE TABLE HR_Model (ModelId int primary key, ModelName nvarchar(100), BrandId int)
GO
CREATE TABLE HR_CompanyType (id int primary key, Name nvarchar(50))
GO
CREATE TABLE HR_NewsClass (Id int primary key, ParentID int default 0, Name nvarchar(50), ClassSort int default 1)
GO
CREATE TABLE HR_NewsInfor (NewsId int primary key, UserId int, NewsClassId int, NewsType int, NewsKind int default 1, State int default 1, HotNews int default 0, IsSlide int default 0, IsHead int default 0, CanSay int default 1, NewsRight int default 0, IsTop int default 0, HitNum int default 0, NewsTitle nvarchar(200), NewsKey nvarchar(200), Content ntext, NewsImageName nvarchar(100), NewsClassName nvarchar(100), NewsResource nvarchar(100), NewsAuthor nvarchar(50), BeginDate datetime default getdate(), CreateDate datetime default getdate(), UpdateDate datetime default getdate(), EndDate datetime, SendDate nvarchar(50))
GO
CREATE TABLE HR_AskInfor (AskId int primary key, UserId int, BigId int, MediumId int, ClassId int, Add_Cents int default 0, CentsAddNum int default 0, NoName int default 0, IsResolved int default 0, IsHot int default 0, State int default 1, AnswerId int, AskTitle nvarchar(200), AskDetails ntext, AskAdded ntext, BeginDate datetime default getdate(), EndDate datetime)
GO
CREATE TABLE HR_AnswerInfor (AnswerId int primary key, AskId int, UserId int, State int default 1, Content ntext, ShortContent nvarchar(500), IsOK nvarchar(20), AddDate datetime default getdate(), OkDate datetime)
GO
CREATE TABLE HR_AskClass (Id int primary key, ParentID int default 0, Name nvarchar(50), ClassSort int default 1)
GO
CREATE TABLE HR_AskCollection (Id int primary key, UserId int, AskId int)
GO
CREATE TABLE HR_Collection (CollectId int primary key, UserId int, ObjectId int, CollectStyle int, CreateDate datetime default getdate())
GO
CREATE TABLE HR_Message (MessageID int primary key, UserId int, ForUserId int, ReplyMessageId int default 0, ObjectId int, MessageType int, MessageTitle nvarchar(200), MessageContent ntext, CompanyName nvarchar(100), ForCompanyName nvarchar(100), ForUserName nvarchar(50), RealName nvarchar(50), Tel nvarchar(50), fax nvarchar(50), Email nvarchar(100), WebSite nvarchar(200), OrderAll nvarchar(100), RequstPrice nvarchar(100), IsRead nvarchar(10) default '未阅读', IsReply nvarchar(10), IsOpen nvarchar(10), AskPrice int, AskSendDate int, AskOrderNum int, AskSQA int, AskExample int, AskPacking int, AskStyle int, AskBuild int, AskAbility int, CreateDate datetime default getdate())
GO
CREATE TABLE HR_Comment (Id int primary key, ObjectId int, ObjectName nvarchar(200), SayType int, Username nvarchar(50), SayContent ntext, AddDate datetime default getdate())
GO
CREATE TABLE HR_Friend (FriendID int primary key, UserId int, ForUserId int, UserName nvarchar(50), RealName nvarchar(50), CompanyName nvarchar(100), FriendClass int default 0, CreateDate datetime default getdate())
GO
CREATE TABLE HR_FriendUrl (FriendId int primary key, UserId int, FriendName nvarchar(100), FriendUrl nvarchar(200), ImageURL nvarchar(200), remark nvarchar(500), FriendType int default 1, FriendClass int default 1, IsChecked int default 0, IndexShow int default 0, CreateDate datetime default getdate())
GO
CREATE TABLE HR_JobInfor (JobID int primary key, UserId int, JobBigID int, JobSmallID int, State int default 1, JobTitle nvarchar(100), JobNum nvarchar(50), JobAddress nvarchar(100), JobContent ntext, BeginDate datetime default getdate(), UpdateDate datetime default getdate(), EndDate datetime)
GO
CREATE TABLE HR_PersonUser (PersonId int primary key, State int default 1, UserName nvarchar(50), ForPost nvarchar(100), RealName nvarchar(50), Sex nvarchar(10), Age nvarchar(10), Education nvarchar(20), School nvarchar(100), Speciality nvarchar(100), WorkYear nvarchar(20), Tel nvarchar(50), Phone nvarchar(50), Email nvarchar(100), Address nvarchar(200), Content ntext, CreateDate datetime default getdate())
GO
CREATE TABLE HR_CompanyHonors (HonorId int primary key, UserId int, State int default 1, HonorName nvarchar(100), HonorImageName nvarchar(100), AddDate datetime default getdate())
GO
CREATE TABLE HR_CompanyProof (UserId int primary key, State int default 1, ImageName nvarchar(100))
GO
CREATE TABLE HR_CompanyImages (id int primary key, UserId int, ImageName nvarchar(100), ImageRemark nvarchar(200), AddDate datetime default getdate())
GO
CREATE TABLE HR_AdManage (Id int primary key, PositionID int, AdClassID int, ClassId int, ClassName nvarchar(50), BigID int, MediumID int, SmallId int, HitNum int default 0, MaxHitNum int, ImageType int default 1, OpenStyle int default 1, RunLimit int default 1, ImageURL nvarchar(200), LinkUrl nvarchar(200), ImageRemind nvarchar(200), EndDate datetime)
GO
CREATE TABLE HR_AdPosition (PositionID int primary key, AdClassID int, Width int, High int, AdPosition nvarchar(100))
GO
CREATE TABLE HR_AdClass (Id int primary key, Name nvarchar(50), ClassSort int default 1)
GO
CREATE TABLE HR_ShowInfor (ShowId int primary key, State int default 1, ShowStyle nvarchar(50), ShowName nvarchar(200), ShowAddress nvarchar(200), ShowRemark ntext, ShowRight int default 0, BeginDate datetime, EndDate datetime, Organizer nvarchar(200), Undertaker nvarchar(200), Contact nvarchar(50), Tel nvarchar(50), Fax nvarchar(50), Email nvarchar(100), WebSite nvarchar(200), CreateDate datetime default getdate())
GO
CREATE TABLE HR_ShowBidding (Id int primary key, UserId int, WareId int, ClassId int, ShowPrice int, AddPrice int, State int default 1, IsTop int default 0, KeyWord nvarchar(100), RequsetDate datetime default getdate())
GO
CREATE TABLE HR_KeyPrice (Id int primary key, ClassId int, KeyWord nvarchar(100), BasePrice int, AddPrice int, Price int)
GO
CREATE TABLE HR_BrandShow (CompanyId int primary key, ClassSort int default 1, ImageName nvarchar(100), CompanyName nvarchar(100), CompanyUrl nvarchar(200), Remark nvarchar(500))
GO
CREATE TABLE HR_HelpClass (Id int primary key, Name nvarchar(50), ClassSort int default 1)
GO
CREATE TABLE HR_HelpInfor (Id int primary key, HelpClassId int, Name nvarchar(200), Content ntext, AddDate datetime default getdate())
GO
CREATE TABLE HR_Template (TemplateId int primary key, TemplateName nvarchar(50), TemplateImage nvarchar(100), SelectCss nvarchar(50), UserRight int default 1)
GO
CREATE TABLE HR_MemberSeo (Id int primary key, UserId int, SeoClassId int, TitleAddWord nvarchar(200), MetaKeywords nvarchar(500), MetaDescription nvarchar(500))
GO
CREATE TABLE HR_SearchGood (Id int primary key, SeoClassId int, TitleAddWord nvarchar(200), MetaKeywords nvarchar(500), MetaDescription nvarchar(500))
GO
CREATE TABLE HR_PayOrderInfor (Id int primary key, UserId int, OrderId nvarchar(100), OrderMoney money, ProductName nvarchar(100), PayType nvarchar(20), Bargainor_id nvarchar(50), Transaction_id nvarchar(100))
GO
CREATE TABLE HR_OnlinePayPlat (PlatId int primary key, PlatName nvarchar(50), Bargainor_id nvarchar(50), PayKey nvarchar(100))
GO
CREATE TABLE HR_AboutUs (Id int primary key, Name nvarchar(50), Content ntext, ClassSort int default 1)
GO
CREATE TABLE HR_BaseInfor (Id int primary key, Name nvarchar(100), Url nvarchar(200), Email nvarchar(100), st nvarchar(50), er nvarchar(50), HotSearch nvarchar(500), PageFooter ntext, AdContent ntext, IsClose int default 0, CloseReason nvarchar(500), ImageWaterType int default 0, ImageWaterUrl nvarchar(100), ImageWaterText nvarchar(100), ImageWaterFont nvarchar(50), ImageWaterSize int, ImageWaterColor nvarchar(20), ImageWaterAlpha float, ImageWaterPosition int)
GO
CREATE TABLE HR_OperateInfor (Id int primary key, CreateHtml int default 0, TwoConfirm int default 0, TwoBack nvarchar(100), WareConfirm int, NewsConfirm int, AskConfirm int, AnswerConfirm int, CommonMemberConfirm int, ProductJob int, PersonalJob int, Quotation int, SellMessge int default 0, BuyTel int default 0, hiddenUser nvarchar(1000), SqlHidden nvarchar(1000))
GO
CREATE TABLE HR_MailInfor (Id int primary key, Smtp nvarchar(100), UserName nvarchar(100), Password nvarchar(100), domainName nvarchar(100), RegisterSend int default 0, CustomerSend int default 0, WareSend int default 0)
GO
CREATE TABLE HR_AddCents (Id int primary key, Login int default 0, RegSucess int default 0, AddProof int default 0, AddSell int default 0, AddBuy int default 0, AddJob int default 0, AddNews int default 0)
GO
CREATE TABLE HR_BackRight (Id int primary key, Ware nvarchar(20), Job nvarchar(20), MyCircle nvarchar(20), Message nvarchar(20), Credit nvarchar(20), CompanyNews nvarchar(20), PriceOrder nvarchar(20))
GO
CREATE TABLE HR_RegControl (Id int primary key, IsClose int default 0, RegContent ntext)
GO
CREATE TABLE HR_UploadInfor (Id int primary key, ImageType nvarchar(500), ImageSize int)
GO
CREATE TABLE HR_BeforeRight (Id int primary key, WareRight int default 0, CompanyRight int default 0, MessageRight int default 0)
GO
CREATE TABLE HR_WebKey (Id int primary key, IsClose nvarchar(10) default '0')
GO
CREATE TABLE HR_SysUser (UserId int primary key, UserName nvarchar(50), Password nvarchar(50), RealName nvarchar(50), loginNum int default 0, last_LoginDate datetime, last_ip nvarchar(50))
GO
CREATE TABLE HR_SysAddRight (UserId int, RightId int, FileName nvarchar(200))
GO
CREATE TABLE HR_AdminRightList (Id int primary key, FileName nvarchar(200), Name nvarchar(50), ParentId int, ParentName nvarchar(50))
GO
CREATE TABLE HR_SysLogin_record (Id int identity(1,1) primary key, user_Name nvarchar(50), login_date datetime default getdate(), login_ip nvarchar(50), login_System nvarchar(100))
GO
CREATE TABLE HR_DataBackup (Id int primary key, SysUserName nvarchar(50), BackFileName nvarchar(200), UploadName nvarchar(200))
GO
CREATE TABLE system_department (department_id int primary key, department_name nvarchar(100))
GO
CREATE TABLE system_userinfor (username nvarchar(50) primary key, password nvarchar(50), attach_company int, popedom_id int)
GO
CREATE PROCEDURE PririVik_CompanyInfor_Add @UserID varchar(20), @UserName varchar(50), @Password varchar(50), @Question varchar(100), @Result varchar(100), @State varchar(10), @CompanyName varchar(100), @CompanyType varchar(50), @CountryID varchar(20), @ProvinceID varchar(20), @CityID varchar(20), @TownID varchar(20), @Address varchar(200), @MainDirection varchar(200), @SaleProduct varchar(500), @BuyProduct varchar(500), @BigID varchar(20), @RealName varchar(50), @Sex varchar(10), @Department varchar(50), @Email varchar(100), @Tel varchar(50), @Fax varchar(50), @Phone varchar(50), @EndDate varchar(50)
AS
BEGIN
	INSERT INTO HR_CompanyUser (UserId, UserName, Password, Question, Result, State, MemberType, AccountCent, BeginDate, EndDate) VALUES (@UserID, @UserName, @Password, @Question, @Result, @State, 1, 0, getdate(), @EndDate)
	INSERT INTO HR_CompanyInfor (UserId, CompanyName, CompanyType, CountryID, ProvinceID, CityID, TownID, Address, MainDirection, SaleProduct, BuyProduct, BigId, RealName, Sex, Department, Email, Tel, Fax, Phone) VALUES (@UserID, @CompanyName, @CompanyType, @CountryID, @ProvinceID, @CityID, @TownID, @Address, @MainDirection, @SaleProduct, @BuyProduct, @BigID, @RealName, @Sex, @Department, @Email, @Tel, @Fax, @Phone)
END
GO
CREATE PROCEDURE PririVik_Ware_Add @WareId varchar(20), @UserId varchar(20), @WareType varchar(20), @WareTitle varchar(200), @WareKey varchar(200), @State varchar(10), @WareStyle varchar(20), @BigId varchar(20), @MediumId varchar(20), @SmallId varchar(20), @Brand varchar(100), @Model varchar(100), @Content varchar(max), @ImageName1 varchar(100), @ImageWatermark varchar(10), @Units varchar(20), @Price varchar(30), @SmallOrderNum varchar(50), @GoodsTotal varchar(50), @EndDate varchar(50), @UserPeriod varchar(50), @ProxyBaseMoney varchar(30), @ProxyMustMoney varchar(30), @ProxyJoinMoney varchar(30), @BuyNum varchar(50), @BuyPacking varchar(200), @BuyPriceRemark varchar(500), @BuySpecification varchar(200), @MyClassId varchar(20), @SendPeriod varchar(100), @ShortContent varchar(500)
AS
BEGIN
	INSERT INTO HR_WareInfor (WareId, UserId, WareType, WareTitle, WareKey, State, WareStyle, BigId, MediumId, SmallId, Brand, Model, Content, ImageName1, ImageWatermark, Units, Price, SmallOrderNum, GoodsTotal, EndDate, UserPeriod, ProxyBaseMoney, ProxyMustMoney, ProxyJoinMoney, BuyNum, BuyPacking, BuyPriceRemark, BuySpecification, MyClassId, SendPeriod, ShortContent, UpdateDate) VALUES (@WareId, @UserId, @WareType, @WareTitle, @WareKey, @State, @WareStyle, @BigId, @MediumId, @SmallId, @Brand, @Model, @Content, @ImageName1, @ImageWatermark, @Units, @Price, @SmallOrderNum, @GoodsTotal, @EndDate, @UserPeriod, @ProxyBaseMoney, @ProxyMustMoney, @ProxyJoinMoney, @BuyNum, @BuyPacking, @BuyPriceRemark, @BuySpecification, @MyClassId, @SendPeriod, @ShortContent, getdate())
END
GO
CREATE PROCEDURE PririVik_Ware_Update @WareId varchar(20), @WareType varchar(20), @WareTitle varchar(200), @WareKey varchar(200), @WareStyle varchar(20), @BigId varchar(20), @MediumId varchar(20), @SmallId varchar(20), @Brand varchar(100), @Model varchar(100), @Content varchar(max), @ImageName1 varchar(100), @ImageWatermark varchar(10), @Units varchar(20), @Price varchar(30), @SmallOrderNum varchar(50), @GoodsTotal varchar(50), @EndDate varchar(50), @UserPeriod varchar(50), @ProxyBaseMoney varchar(30), @ProxyMustMoney varchar(30), @ProxyJoinMoney varchar(30), @BuyNum varchar(50), @BuyPacking varchar(200), @BuyPriceRemark varchar(500), @BuySpecification varchar(200), @MyClassId varchar(20), @SendPeriod varchar(100), @ShortContent varchar(500)
AS
BEGIN
	UPDATE HR_WareInfor SET WareType=@WareType, WareTitle=@WareTitle, WareKey=@WareKey, WareStyle=@WareStyle, BigId=@BigId, MediumId=@MediumId, SmallId=@SmallId, Brand=@Brand, Model=@Model, Content=@Content, ImageName1=@ImageName1, ImageWatermark=@ImageWatermark, Units=@Units, Price=@Price, SmallOrderNum=@SmallOrderNum, GoodsTotal=@GoodsTotal, EndDate=@EndDate, UserPeriod=@UserPeriod, ProxyBaseMoney=@ProxyBaseMoney, ProxyMustMoney=@ProxyMustMoney, ProxyJoinMoney=@ProxyJoinMoney, BuyNum=@BuyNum, BuyPacking=@BuyPacking, BuyPriceRemark=@BuyPriceRemark, BuySpecification=@BuySpecification, MyClassId=@MyClassId, SendPeriod=@SendPeriod, ShortContent=@ShortContent, UpdateDate=getdate() WHERE WareId=@WareId
END
GO
CREATE PROCEDURE HRb2b_Ware_Update @WareId varchar(20), @WareType varchar(20), @WareTitle varchar(200), @WareKey varchar(200), @WareStyle varchar(20), @BigId varchar(20), @MediumId varchar(20), @SmallId varchar(20), @Brand varchar(100), @Model varchar(100), @Content varchar(max), @ImageName1 varchar(100), @ImageWatermark varchar(10), @Units varchar(20), @Price varchar(30), @SmallOrderNum varchar(50), @GoodsTotal varchar(50), @EndDate varchar(50), @UserPeriod varchar(50), @ProxyBaseMoney varchar(30), @ProxyMustMoney varchar(30), @ProxyJoinMoney varchar(30), @BuyNum varchar(50), @BuyPacking varchar(200), @BuyPriceRemark varchar(500), @BuySpecification varchar(200), @MyClassId varchar(20), @SendPeriod varchar(100), @ShortContent varchar(500)
AS
BEGIN
	UPDATE HR_WareInfor SET WareType=@WareType, WareTitle=@WareTitle, WareKey=@WareKey, WareStyle=@WareStyle, BigId=@BigId, MediumId=@MediumId, SmallId=@SmallId, Brand=@Brand, Model=@Model, Content=@Content, ImageName1=@ImageName1, ImageWatermark=@ImageWatermark, Units=@Units, Price=@Price, SmallOrderNum=@SmallOrderNum, GoodsTotal=@GoodsTotal, EndDate=@EndDate, UserPeriod=@UserPeriod, ProxyBaseMoney=@ProxyBaseMoney, ProxyMustMoney=@ProxyMustMoney, ProxyJoinMoney=@ProxyJoinMoney, BuyNum=@BuyNum, BuyPacking=@BuyPacking, BuyPriceRemark=@BuyPriceRemark, BuySpecification=@BuySpecification, MyClassId=@MyClassId, SendPeriod=@SendPeriod, ShortContent=@ShortContent, UpdateDate=getdate() WHERE WareId=@WareId
END
GO
CREATE PROCEDURE PririVik_News_Add @NewsId varchar(20), @UserId varchar(20), @NewsTitle varchar(200), @NewsImageName varchar(100), @Content varchar(max), @NewsClassId varchar(20), @NewsResource varchar(100), @NewsAuthor varchar(50), @HotNews varchar(10), @CanSay varchar(10), @NewsRight varchar(10), @SendDate varchar(50), @NewsType varchar(10), @State varchar(10), @EndDate varchar(50), @NewsKind varchar(10), @NewsClassName varchar(100), @IsHead varchar(10), @IsSlide varchar(10), @NewsKey varchar(200)
AS
BEGIN
	INSERT INTO HR_NewsInfor (NewsId, UserId, NewsTitle, NewsImageName, Content, NewsClassId, NewsResource, NewsAuthor, HotNews, CanSay, NewsRight, SendDate, NewsType, State, EndDate, NewsKind, NewsClassName, IsHead, IsSlide, NewsKey, HitNum, BeginDate, CreateDate, UpdateDate) VALUES (@NewsId, @UserId, @NewsTitle, @NewsImageName, @Content, @NewsClassId, @NewsResource, @NewsAuthor, @HotNews, @CanSay, @NewsRight, @SendDate, @NewsType, @State, @EndDate, @NewsKind, @NewsClassName, @IsHead, @IsSlide, @NewsKey, 0, getdate(), getdate(), getdate())
END
GO
CREATE PROCEDURE PririVik_News_Update @NewsId varchar(20), @NewsTitle varchar(200), @NewsImageName varchar(100), @Content varchar(max), @NewsClassId varchar(20), @NewsResource varchar(100), @NewsAuthor varchar(50), @HotNews varchar(10), @CanSay varchar(10), @NewsRight varchar(10), @SendDate varchar(50), @State varchar(10), @NewsKind varchar(10), @NewsClassName varchar(100), @IsHead varchar(10), @IsSlide varchar(10), @NewsKey varchar(200)
AS
BEGIN
	UPDATE HR_NewsInfor SET NewsTitle=@NewsTitle, NewsImageName=@NewsImageName, Content=@Content, NewsClassId=@NewsClassId, NewsResource=@NewsResource, NewsAuthor=@NewsAuthor, HotNews=@HotNews, CanSay=@CanSay, NewsRight=@NewsRight, SendDate=@SendDate, State=@State, NewsKind=@NewsKind, NewsClassName=@NewsClassName, IsHead=@IsHead, IsSlide=@IsSlide, NewsKey=@NewsKey, UpdateDate=getdate() WHERE NewsId=@NewsId
END
GO
CREATE PROCEDURE HRb2b_News_Add @NewsId varchar(20), @UserId varchar(20), @NewsTitle varchar(200), @NewsImageName varchar(100), @Content varchar(max), @NewsClassId varchar(20), @NewsResource varchar(100), @NewsAuthor varchar(50), @HotNews varchar(10), @CanSay varchar(10), @NewsRight varchar(10), @SendDate varchar(50), @NewsType varchar(10), @State varchar(10), @EndDate varchar(50), @NewsKind varchar(10), @NewsClassName varchar(100), @IsHead varchar(10), @IsSlide varchar(10), @NewsKey varchar(200)
AS
BEGIN
	INSERT INTO HR_NewsInfor (NewsId, UserId, NewsTitle, NewsImageName, Content, NewsClassId, NewsResource, NewsAuthor, HotNews, CanSay, NewsRight, SendDate, NewsType, State, EndDate, NewsKind, NewsClassName, IsHead, IsSlide, NewsKey, HitNum, BeginDate, CreateDate, UpdateDate) VALUES (@NewsId, @UserId, @NewsTitle, @NewsImageName, @Content, @NewsClassId, @NewsResource, @NewsAuthor, @HotNews, @CanSay, @NewsRight, @SendDate, @NewsType, @State, @EndDate, @NewsKind, @NewsClassName, @IsHead, @IsSlide, @NewsKey, 0, getdate(), getdate(), getdate())
END
GO
CREATE PROCEDURE HRb2b_News_Update @NewsId varchar(20), @NewsTitle varchar(200), @NewsImageName varchar(100), @Content varchar(max), @NewsClassId varchar(20), @NewsResource varchar(100), @NewsAuthor varchar(50), @HotNews varchar(10), @CanSay varchar(10), @NewsRight varchar(10), @SendDate varchar(50), @State varchar(10), @NewsKind varchar(10), @NewsClassName varchar(100), @IsHead varchar(10), @IsSlide varchar(10), @NewsKey varchar(200)
AS
BEGIN
	UPDATE HR_NewsInfor SET NewsTitle=@NewsTitle, NewsImageName=@NewsImageName, Content=@Content, NewsClassId=@NewsClassId, NewsResource=@NewsResource, NewsAuthor=@NewsAuthor, HotNews=@HotNews, CanSay=@CanSay, NewsRight=@NewsRight, SendDate=@SendDate, State=@State, NewsKind=@NewsKind, NewsClassName=@NewsClassName, IsHead=@IsHead, IsSlide=@IsSlide, NewsKey=@NewsKey, UpdateDate=getdate() WHERE NewsId=@NewsId
END
GO
CREATE PROCEDURE HRb2b_Ask_Add @AskId varchar(20), @UserId varchar(20), @AskTitle varchar(200), @AskDetails varchar(max), @BigId varchar(20), @MediumId varchar(20), @ClassId varchar(20), @NoName varchar(10), @Add_Cents varchar(20), @State varchar(10), @EndDate varchar(50)
AS
BEGIN
	INSERT INTO HR_AskInfor (AskId, UserId, AskTitle, AskDetails, BigId, MediumId, ClassId, NoName, Add_Cents, CentsAddNum, IsResolved, IsHot, State, BeginDate, EndDate) VALUES (@AskId, @UserId, @AskTitle, @AskDetails, @BigId, @MediumId, @ClassId, @NoName, @Add_Cents, 0, 0, 0, @State, getdate(), @EndDate)
	IF @NoName = '1'
	BEGIN
		UPDATE HR_CompanyUser SET AccountCent = isnull(AccountCent, 0) - 10 WHERE UserId = @UserId
	END
END
GO
CREATE PROCEDURE HRb2b_Ask_AddCents @AskId varchar(20), @Add_Cents varchar(20)
AS
BEGIN
	UPDATE HR_AskInfor SET Add_Cents = @Add_Cents, CentsAddNum = isnull(CentsAddNum, 0) + 1 WHERE AskId = @AskId
END
GO
CREATE PROCEDURE HRb2b_AskAdded_Update @AskId varchar(20), @AskAdded varchar(max)
AS
BEGIN
	UPDATE HR_AskInfor SET AskAdded = @AskAdded WHERE AskId = @AskId
END
GO
CREATE PROCEDURE PririVik_Ask_AnswerAdd @AnswerId varchar(20), @UserId varchar(20), @AskId varchar(20), @Content varchar(max), @State varchar(10), @ShortContent varchar(500)
AS
BEGIN
	INSERT INTO HR_AnswerInfor (AnswerId, UserId, AskId, Content, State, ShortContent, AddDate) VALUES (@AnswerId, @UserId, @AskId, @Content, @State, @ShortContent, getdate())
END
GO
CREATE PROCEDURE PririVik_AskAnswer_OK @AskId varchar(20), @UserId varchar(20), @AnswerId varchar(20), @Add_Cents varchar(20), @OkDate varchar(50), @UserName varchar(50)
AS
BEGIN
	DECLARE @answerer int
	SET @answerer = (select UserId from HR_AnswerInfor where AnswerId = @AnswerId)
	UPDATE HR_AskInfor SET IsResolved = 1, AnswerId = @AnswerId WHERE AskId = @AskId
	UPDATE HR_AnswerInfor SET IsOK = '已采纳', OkDate = @OkDate WHERE AnswerId = @AnswerId
	UPDATE HR_CompanyUser SET AccountCent = isnull(AccountCent, 0) - convert(int, @Add_Cents) WHERE UserId = @UserId
	UPDATE HR_CompanyUser SET AccountCent = isnull(AccountCent, 0) + convert(int, @Add_Cents) WHERE UserId = @answerer
END
GO
CREATE PROCEDURE PririVik_AskAnswer_Delete @AnswerId varchar(20)
AS
BEGIN
	DELETE FROM HR_AnswerInfor WHERE AnswerId = @AnswerId
END
GO
CREATE PROCEDURE PririVik_CloseAsk @AskId varchar(20), @AnswerId varchar(20) = '0'
AS
BEGIN
	UPDATE HR_AskInfor SET IsResolved = 1 WHERE AskId = @AskId
	IF @AnswerId <> '0'
	BEGIN
		UPDATE HR_AskInfor SET AnswerId = @AnswerId WHERE AskId = @AskId
	END
END
GO
CREATE PROCEDURE PririVik_AskCollection_Add @Id varchar(20), @UserId varchar(20), @AskId varchar(20)
AS
BEGIN
	INSERT INTO HR_AskCollection (Id, UserId, AskId) VALUES (@Id, @UserId, @AskId)
END
GO
CREATE PROCEDURE PririVik_MemberSeo_Add @Id varchar(20), @UserId varchar(20), @TitleAddWord varchar(200), @MetaKeywords varchar(500), @MetaDescription varchar(500), @SeoClassId varchar(10)
AS
BEGIN
	INSERT INTO HR_MemberSeo (Id, UserId, TitleAddWord, MetaKeywords, MetaDescription, SeoClassId) VALUES (@Id, @UserId, @TitleAddWord, @MetaKeywords, @MetaDescription, @SeoClassId)
END
GO
CREATE PROCEDURE PririVik_MemberSeo_Update @Id varchar(20), @TitleAddWord varchar(200), @MetaKeywords varchar(500), @MetaDescription varchar(500)
AS
BEGIN
	UPDATE HR_MemberSeo SET TitleAddWord = @TitleAddWord, MetaKeywords = @MetaKeywords, MetaDescription = @MetaDescription WHERE Id = @Id
END
GO
CREATE PROCEDURE PririVik_FriendUrl_Add @FriendId varchar(20), @FriendName varchar(100), @ImageURL varchar(200), @FriendUrl varchar(200), @FriendType varchar(10), @remark varchar(500)
AS
BEGIN
	INSERT INTO HR_FriendUrl (FriendId, FriendName, ImageURL, FriendUrl, FriendType, remark, FriendClass, IsChecked, IndexShow, CreateDate) VALUES (@FriendId, @FriendName, @ImageURL, @FriendUrl, @FriendType, @remark, 1, 0, 0, getdate())
END
GO
CREATE PROCEDURE HRb2b_PayOrder_Add @Id varchar(20), @ProductName varchar(100), @OrderId varchar(100), @OrderMoney varchar(30), @Bargainor_id varchar(50), @PayType varchar(20), @UserId varchar(20), @Transaction_id varchar(100)
AS
BEGIN
	INSERT INTO HR_PayOrderInfor (Id, ProductName, OrderId, OrderMoney, Bargainor_id, PayType, UserId, Transaction_id) VALUES (@Id, @ProductName, @OrderId, @OrderMoney, @Bargainor_id, @PayType, @UserId, @Transaction_id)
END
GO
CREATE PROCEDURE PririVik_MemberLogin @HRUserName varchar(50), @HRPassWord varchar(100), @Error nvarchar(50) OUTPUT
AS
BEGIN
	DECLARE @n int
	DECLARE @pwd varchar(100)
	SET @n = (select count(*) from HR_CompanyUser where UserName = @HRUserName)
	select @pwd = Password from HR_CompanyUser where UserName = @HRUserName
	IF @n = 0
	BEGIN
		SET @Error = '用户名不存在！'
	END
	ELSE
	BEGIN
		IF isnull(@pwd, '') <> @HRPassWord
		BEGIN
			SET @Error = '密码不正确！'
		END
		ELSE
		BEGIN
			SET @Error = ''
		END
	END
END
GO
CREATE PROCEDURE PririVik_SysUserLogin @HRUserName varchar(50), @HRPassWord varchar(100), @Error nvarchar(50) OUTPUT
AS
BEGIN
	DECLARE @n int
	DECLARE @pwd varchar(100)
	SET @n = (select count(*) from HR_SysUser where UserName = @HRUserName)
	select @pwd = Password from HR_SysUser where UserName = @HRUserName
	IF @n = 0
	BEGIN
		SET @Error = '用户名不存在！'
	END
	ELSE
	BEGIN
		IF isnull(@pwd, '') <> @HRPassWord
		BEGIN
			SET @Error = '密码不正确！'
		END
		ELSE
		BEGIN
			SET @Error = ''
		END
	END
END
GO
CREATE PROCEDURE HRb2b_GetRecordFromPage @tblName varchar(255), @strGetFields varchar(1000) = '*', @fldName varchar(255), @PageSize varchar(10) = '10', @PageIndex varchar(10) = '1', @doCount varchar(10) = '0', @OrderType varchar(10) = '0', @strWhere varchar(1500) = ''
AS
BEGIN
	DECLARE @strSQL varchar(6000)
	DECLARE @strOrder varchar(300)
	DECLARE @strW varchar(1600)
	DECLARE @skip varchar(20)
	SET @strW = ''
	IF isnull(@strWhere, '') <> ''
	BEGIN
		SET @strW = ' where (' + @strWhere + ')'
	END
	IF @doCount <> '0'
	BEGIN
		SET @strSQL = 'select count(*) as Total from ' + @tblName + @strW
	END
	ELSE
	BEGIN
		SET @strOrder = ' order by ' + @fldName + ' asc'
		IF @OrderType <> '0'
		BEGIN
			SET @strOrder = ' order by ' + @fldName + ' desc'
		END
		SET @skip = convert(varchar(20), (convert(int, @PageIndex) - 1) * convert(int, @PageSize))
		IF convert(int, @PageIndex) < 2
		BEGIN
			SET @strSQL = 'select top ' + @PageSize + ' ' + @strGetFields + ' from ' + @tblName + @strW + @strOrder
		END
		ELSE
		BEGIN
			IF @strW = ''
			BEGIN
				SET @strW = ' where '
			END
			ELSE
			BEGIN
				SET @strW = @strW + ' and '
			END
			SET @strSQL = 'select top ' + @PageSize + ' ' + @strGetFields + ' from ' + @tblName + @strW + @fldName + ' not in (select top ' + @skip + ' ' + @fldName + ' from ' + @tblName + @strW + '1=1' + @strOrder + ')' + @strOrder
		END
	END
	EXEC(@strSQL)
END
GO
CREATE PROCEDURE PririVik_GetRecordFromPage @tblName varchar(255), @strGetFields varchar(1000) = '*', @fldName varchar(255), @PageSize varchar(10) = '10', @PageIndex varchar(10) = '1', @doCount varchar(10) = '0', @OrderType varchar(10) = '0', @strWhere varchar(1500) = ''
AS
BEGIN
	EXEC HRb2b_GetRecordFromPage @tblName, @strGetFields, @fldName, @PageSize, @PageIndex, @doCount, @OrderType, @strWhere
END
GO
INSERT INTO HR_BaseInfor (Id, Name, Url, Email, st, er, HotSearch, PageFooter, AdContent, IsClose, CloseReason, ImageWaterType, ImageWaterUrl, ImageWaterText, ImageWaterFont, ImageWaterSize, ImageWaterColor, ImageWaterAlpha, ImageWaterPosition) VALUES (1, '电子商务平台', '/', 'webmaster@localhost', '诚信通', '', '供应|求购|代理', '版权所有', '会员注册协议', 0, '网站维护中，请稍后访问', 0, '', '电子商务平台', '宋体', 12, 'White', 0.5, 3)
GO
INSERT INTO HR_OperateInfor (Id, CreateHtml, TwoConfirm, TwoBack, WareConfirm, NewsConfirm, AskConfirm, AnswerConfirm, CommonMemberConfirm, ProductJob, PersonalJob, Quotation, SellMessge, BuyTel, hiddenUser, SqlHidden) VALUES (1, 0, 0, '', 1, 1, 3, 3, 1, 1, 1, 1, 0, 0, 'admin|administrator|system', 'exec |xp_|drop table|truncate table|delete from|insert into')
GO
INSERT INTO HR_MailInfor (Id, Smtp, UserName, Password, domainName, RegisterSend, CustomerSend, WareSend) VALUES (1, 'localhost', 'webmaster', '', '@localhost', 0, 0, 0)
GO
INSERT INTO HR_AddCents (Id, Login, RegSucess, AddProof, AddSell, AddBuy, AddJob, AddNews) VALUES (1, 1, 50, 10, 2, 2, 2, 2)
GO
INSERT INTO HR_BackRight (Id, Ware, Job, MyCircle, Message, Credit, CompanyNews, PriceOrder) VALUES (1, '10,50', '5,20', '20,100', '20,100', '5,20', '10,50', '5,20')
GO
INSERT INTO HR_RegControl (Id, IsClose, RegContent) VALUES (1, 0, '会员注册协议')
GO
INSERT INTO HR_UploadInfor (Id, ImageType, ImageSize) VALUES (1, 'image/gif|image/jpeg|image/pjpeg|image/png|image/x-png|image/bmp', 512000)
GO
INSERT INTO HR_BeforeRight (Id, WareRight, CompanyRight, MessageRight) VALUES (1, 0, 0, 0)
GO
INSERT INTO HR_WebKey (Id, IsClose) VALUES (1, '0')
GO
INSERT INTO HR_SearchGood (Id, SeoClassId, TitleAddWord, MetaKeywords, MetaDescription) VALUES (1, 1, '首页', '首页', '首页')
GO
INSERT INTO HR_SearchGood (Id, SeoClassId, TitleAddWord, MetaKeywords, MetaDescription) VALUES (2, 2, '供应信息', '供应信息', '供应信息')
GO
INSERT INTO HR_SearchGood (Id, SeoClassId, TitleAddWord, MetaKeywords, MetaDescription) VALUES (3, 3, '求购信息', '求购信息', '求购信息')
GO
INSERT INTO HR_SearchGood (Id, SeoClassId, TitleAddWord, MetaKeywords, MetaDescription) VALUES (4, 4, '代理信息', '代理信息', '代理信息')
GO
INSERT INTO HR_SearchGood (Id, SeoClassId, TitleAddWord, MetaKeywords, MetaDescription) VALUES (5, 5, '加工信息', '加工信息', '加工信息')
GO
INSERT INTO HR_SearchGood (Id, SeoClassId, TitleAddWord, MetaKeywords, MetaDescription) VALUES (6, 6, '合作信息', '合作信息', '合作信息')
GO
INSERT INTO HR_SearchGood (Id, SeoClassId, TitleAddWord, MetaKeywords, MetaDescription) VALUES (7, 7, '服务信息', '服务信息', '服务信息')
GO
INSERT INTO HR_SearchGood (Id, SeoClassId, TitleAddWord, MetaKeywords, MetaDescription) VALUES (8, 8, '企业会员', '企业会员', '企业会员')
GO
INSERT INTO HR_SearchGood (Id, SeoClassId, TitleAddWord, MetaKeywords, MetaDescription) VALUES (9, 9, '企业库', '企业库', '企业库')
GO
INSERT INTO HR_SearchGood (Id, SeoClassId, TitleAddWord, MetaKeywords, MetaDescription) VALUES (10, 10, '新闻资讯', '新闻资讯', '新闻资讯')
GO
INSERT INTO HR_SearchGood (Id, SeoClassId, TitleAddWord, MetaKeywords, MetaDescription) VALUES (11, 11, '知道问答', '知道问答', '知道问答')
GO
INSERT INTO HR_SearchGood (Id, SeoClassId, TitleAddWord, MetaKeywords, MetaDescription) VALUES (12, 12, '展会信息', '展会信息', '展会信息')
GO
INSERT INTO HR_WareClass (WareClassId, ParentID, Name, ClassSort, IsShow) VALUES (1, 0, '电子电工', 1, 1)
GO
INSERT INTO HR_WareClass (WareClassId, ParentID, Name, ClassSort, IsShow) VALUES (2, 0, '机械设备', 2, 1)
GO
INSERT INTO HR_WareClass (WareClassId, ParentID, Name, ClassSort, IsShow) VALUES (3, 0, '化工原料', 3, 1)
GO
INSERT INTO HR_WareClass (WareClassId, ParentID, Name, ClassSort, IsShow) VALUES (4, 0, '服装纺织', 4, 1)
GO
INSERT INTO HR_WareClass (WareClassId, ParentID, Name, ClassSort, IsShow) VALUES (5, 0, '农林牧渔', 5, 1)
GO
INSERT INTO HR_WareClass (WareClassId, ParentID, Name, ClassSort, IsShow) VALUES (6, 1, '电子元器件', 1, 1)
GO
INSERT INTO HR_WareClass (WareClassId, ParentID, Name, ClassSort, IsShow) VALUES (7, 2, '通用机械', 1, 1)
GO
INSERT INTO HR_WareClass (WareClassId, ParentID, Name, ClassSort, IsShow) VALUES (8, 6, '集成电路', 1, 1)
GO
INSERT INTO HR_CompanyType (id, Name) VALUES (1, '企业单位')
GO
INSERT INTO HR_CompanyType (id, Name) VALUES (2, '个体经营')
GO
INSERT INTO HR_CompanyType (id, Name) VALUES (3, '其他组织')
GO
INSERT INTO HR_WareStyle (WareStyleId, WareStyle) VALUES (4, '提供加工')
GO
INSERT INTO HR_WareStyle (WareStyleId, WareStyle) VALUES (4, '寻求加工')
GO
INSERT INTO HR_WareStyle (WareStyleId, WareStyle) VALUES (5, '诚招代理加盟')
GO
INSERT INTO HR_WareStyle (WareStyleId, WareStyle) VALUES (5, '愿做代理加盟')
GO
INSERT INTO HR_WareStyle (WareStyleId, WareStyle) VALUES (6, '提供服务')
GO
INSERT INTO HR_WareStyle (WareStyleId, WareStyle) VALUES (6, '寻求服务')
GO
INSERT INTO HR_AreaInfor (Id, ParentID, Name, ClassSort, HotArea) VALUES (1, 0, '中国', 1, 0)
GO
INSERT INTO HR_AreaInfor (Id, ParentID, Name, ClassSort, HotArea) VALUES (2, 1, '北京市', 1, 1)
GO
INSERT INTO HR_AreaInfor (Id, ParentID, Name, ClassSort, HotArea) VALUES (3, 1, '上海市', 2, 1)
GO
INSERT INTO HR_AreaInfor (Id, ParentID, Name, ClassSort, HotArea) VALUES (4, 1, '广东省', 3, 1)
GO
INSERT INTO HR_AreaInfor (Id, ParentID, Name, ClassSort, HotArea) VALUES (5, 4, '广州市', 1, 1)
GO
INSERT INTO HR_AreaInfor (Id, ParentID, Name, ClassSort, HotArea) VALUES (6, 5, '天河区', 1, 0)
GO
INSERT INTO HR_AskClass (Id, ParentID, Name, ClassSort) VALUES (1, 0, '电子数码', 1)
GO
INSERT INTO HR_AskClass (Id, ParentID, Name, ClassSort) VALUES (2, 0, '商业贸易', 2)
GO
INSERT INTO HR_AskClass (Id, ParentID, Name, ClassSort) VALUES (3, 0, '生产制造', 3)
GO
INSERT INTO HR_AskClass (Id, ParentID, Name, ClassSort) VALUES (4, 1, '手机通讯', 1)
GO
INSERT INTO HR_NewsClass (Id, ParentID, Name, ClassSort) VALUES (1, 0, '行业资讯', 1)
GO
INSERT INTO HR_NewsClass (Id, ParentID, Name, ClassSort) VALUES (2, 0, '企业新闻', 2)
GO
INSERT INTO HR_NewsClass (Id, ParentID, Name, ClassSort) VALUES (3, 0, '价格行情', 3)
GO
INSERT INTO HR_NewsClass (Id, ParentID, Name, ClassSort) VALUES (4, 1, '技术资料', 1)
GO
INSERT INTO HR_NewsClass (Id, ParentID, Name, ClassSort) VALUES (5, 2, '企业动态', 1)
GO
INSERT INTO HR_NewsClass (Id, ParentID, Name, ClassSort) VALUES (6, 3, '市场价格', 1)
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (1, 'base_setting.aspx', '网站基本设置', 1, '系统设置')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (2, 'Run_Setting.aspx', '网站运行设置', 1, '系统设置')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (3, 'Reg_Ctrl.aspx', '注册控制', 1, '系统设置')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (4, 'Upload_Setting.aspx', '上传设置', 1, '系统设置')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (5, 'image_water_setting.aspx', '图片水印设置', 1, '系统设置')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (6, 'Cents_Setting.aspx', '积分设置', 1, '系统设置')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (7, 'BackRight_Setting.aspx', '会员权限设置', 1, '系统设置')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (8, 'x_beforeRight.aspx', '前台浏览权限', 1, '系统设置')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (9, 'Search_Setting.aspx', '搜索优化设置', 1, '系统设置')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (10, 'Manage_Footer.aspx', '页脚信息管理', 1, '系统设置')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (11, 'Add_Area.aspx', '地区管理', 1, '系统设置')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (12, 'Add_WareClass.aspx', '行业分类管理', 1, '系统设置')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (13, 'Manage_OnlinePay.aspx', '在线支付设置', 1, '系统设置')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (14, 'Manage_Pay.aspx', '支付记录', 1, '系统设置')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (15, 'Admin_Manage.aspx', '管理员管理', 1, '系统设置')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (16, 'Admin_Right.aspx', '管理员权限', 1, '系统设置')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (17, 'Admin_PassWord.aspx', '修改密码', 1, '系统设置')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (18, 'Manage_KeyWord.aspx', '竞价关键字', 2, '竞价排名')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (19, 'Add_KeyWord.aspx', '添加竞价关键字', 2, '竞价排名')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (20, 'Manage_KeyWordCompany.aspx', '当前竞价', 2, '竞价排名')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (21, 'Manage_OldKeyWordCompany.aspx', '过期竞价', 2, '竞价排名')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (22, 'Member_Manage.aspx', '全部会员', 3, '会员管理')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (23, 'Member_Manage.aspx?State=1', '待审核会员', 3, '会员管理')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (24, 'Member_Manage.aspx?MemberType=0', 'VIP申请会员', 3, '会员管理')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (25, 'Member_Manage.aspx?MemberType=2', 'VIP会员', 3, '会员管理')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (26, 'Member_Manage.aspx?Day=30', '即将到期会员', 3, '会员管理')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (27, 'Member_Manage.aspx?Old=1', '过期会员', 3, '会员管理')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (28, 'Honor_Manange.aspx', '荣誉证书审核', 3, '会员管理')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (29, 'Proof_Manage.aspx', '资质认证审核', 3, '会员管理')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (30, 'News_Manage.aspx', '全部新闻', 4, '新闻展会')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (31, 'News_Manage.aspx?NewsType=1', '行业资讯', 4, '新闻展会')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (32, 'News_Manage.aspx?NewsType=2', '企业新闻', 4, '新闻展会')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (33, 'News_Manage.aspx?NewsType=3', '价格行情', 4, '新闻展会')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (34, 'News_Manage.aspx?State=1', '待审核新闻', 4, '新闻展会')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (35, 'News_Manage.aspx?NewsKind=2', '图片新闻', 4, '新闻展会')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (36, 'Add_NewsClass.aspx', '新闻分类', 4, '新闻展会')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (37, 'Show_Manage.aspx', '展会管理', 4, '新闻展会')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (38, 'Add_Show.aspx', '添加展会', 4, '新闻展会')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (39, 'Ad_Manage.aspx', '广告管理', 5, '其他管理')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (40, 'Add_Ad.aspx', '添加广告', 5, '其他管理')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (41, 'Add_AdClass.aspx', '广告分类', 5, '其他管理')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (42, 'Add_AdPosition.aspx', '广告位置', 5, '其他管理')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (43, 'Template_Manage.aspx', '模板管理', 5, '其他管理')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (44, 'Add_Template.aspx', '添加模板', 5, '其他管理')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (45, 'Manage_BrandShow.aspx', '品牌展示', 5, '其他管理')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (46, 'Add_BrandShow.aspx', '添加品牌展示', 5, '其他管理')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (47, 'FriendUrl_Manage.aspx', '友情链接', 5, '其他管理')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (48, 'Add_FriendUrl.aspx', '添加友情链接', 5, '其他管理')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (49, 'FriendUrl_ComManage.aspx', '会员友情链接', 5, '其他管理')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (50, 'Help_Manage.aspx', '帮助管理', 5, '其他管理')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (51, 'Add_Help.aspx', '添加帮助', 5, '其他管理')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (52, 'Add_HelpClass.aspx', '帮助分类', 5, '其他管理')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (53, 'Job_Magage.aspx', '招聘管理', 5, '其他管理')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (54, 'LookJob_Manage.aspx', '求职管理', 5, '其他管理')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (55, 'Message_Manage.aspx', '留言管理', 5, '其他管理')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (56, 'Comment_Manage.aspx', '评论管理', 5, '其他管理')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (57, 'Manage_Ask.aspx', '问题管理', 5, '其他管理')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (58, 'Manage_Answer.aspx', '答案管理', 5, '其他管理')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (59, 'DataBackup.aspx', '数据备份', 6, '系统工具')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (60, 'DataRestore.aspx', '数据恢复', 6, '系统工具')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (61, 'Login_Record.aspx', '登录日志', 6, '系统工具')
GO
INSERT INTO HR_AdminRightList (Id, FileName, Name, ParentId, ParentName) VALUES (62, 'Site_Count.aspx', '网站统计', 6, '系统工具')
GO
