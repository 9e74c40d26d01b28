/*
 * Supplies the UI text in the device's language. Each method compares the cached system language
 * against its own fixed set of SystemLanguage values and returns a hard-coded string, with English
 * when nothing matches. The set of languages differs from method to method, so one system language
 * can get its own text from one method and English from another: Korean gets Korean from LevelTips
 * but English from UnlockLevelText. Most methods are static. A few are instance methods and need a
 * Language object, yet they read the same static field.
 */
using UnityEngine;
namespace GameFrame
{
    public class Language
    {
        /// <summary>
        /// Read once by the static field initializer, before Language is first used. Several
        /// methods below assign it again from Application.systemLanguage, and after that every
        /// method sees the refreshed value, because all of them read this one field.
        /// </summary>
        public static SystemLanguage sl = Application.systemLanguage;
        /// <summary>
        /// All three Chinese enum values share one string and Japanese has its own. Every other
        /// language falls through both tests to the English text: German fails the Chinese test and
        /// then the Japanese test.
        /// </summary>
        public static string NewGameShow()
        {
            if (sl == SystemLanguage.ChineseSimplified || sl == SystemLanguage.ChineseTraditional || sl == SystemLanguage.Chinese)
            {
                return "新游戏推荐";
            }
            else if (sl == SystemLanguage.Japanese)
            {
                return "新しいゲームの推薦";
            }
            else
                return "Our New Games";
        }
        /// <summary>
        /// GetMoreGameInfo.Start uses this for its label. It has the same three-way split as
        /// NewGameShow: any Chinese variant, Japanese, otherwise English.
        /// </summary>
        public static string DownLoadText()
        {
            if (sl == SystemLanguage.ChineseSimplified || sl == SystemLanguage.ChineseTraditional || sl == SystemLanguage.Chinese)
            {
                return "马上下载";
            }
            else if (sl == SystemLanguage.Japanese)
            {
                return "ダウンロード";
            }
            else
                return "Download";
        }
        /// <summary>
        /// Reads the cached sl without refreshing it. Chinese variants share one string, Japanese
        /// has its own, and every other language falls through to English.
        /// </summary>
        public static string FreeToSeeNext()
        {
            if (sl == SystemLanguage.ChineseSimplified || sl == SystemLanguage.ChineseTraditional || sl == SystemLanguage.Chinese)
            {
                return "免费查看下一页提示";
            }
            else if (sl == SystemLanguage.Japanese)
            {
                return "次のページを無料で確認してください";
            }
            else
                return "Get the next tips for free";
        }
        /// <summary>
        /// A three-way choice on sl: Chinese variants, then Japanese, then English for everything
        /// else, including SystemLanguage.Unknown.
        /// </summary>
        public static string Yes()
        {
            if (sl == SystemLanguage.ChineseSimplified || sl == SystemLanguage.ChineseTraditional || sl == SystemLanguage.Chinese)
            {
                return "好的";
            }
            else if (sl == SystemLanguage.Japanese)
            {
                return "いい";
            }
            else
                return "Yes";
        }
        /// <summary>
        /// Uses the same language groups as Yes, so for a given sl the two labels come out in the
        /// same language.
        /// </summary>
        public static string No()
        {
            if (sl == SystemLanguage.ChineseSimplified || sl == SystemLanguage.ChineseTraditional || sl == SystemLanguage.Chinese)
            {
                return "不";
            }
            else if (sl == SystemLanguage.Japanese)
            {
                return "いいえ";
            }
            else
                return "No";
        }
        /// <summary>
        /// Covers more languages than the methods above. Chinese and ChineseSimplified share one
        /// string and ChineseTraditional gets its own, then German, Korean, French, Japanese and
        /// Russian follow, with English for the rest.
        /// </summary>
        public static string LevelTips()
        {
            if (sl == SystemLanguage.Chinese || sl == SystemLanguage.ChineseSimplified)
            {
                return "购买当前关卡的所有提示";
            }
            // Starting a new if chain here does not change the result, because the branch above
            // returns.
            if (sl == SystemLanguage.ChineseTraditional)
            {
                return "購買當前關卡的所有提示";
            }
            else if (sl == SystemLanguage.German)
            {
                return "All aktuelle Stand des Kauftipps";
            }
            else if (sl == SystemLanguage.Korean)
            {
                return "구매 팁의 모든 현재 수준";
            }
            else if (sl == SystemLanguage.French)
            {
                return "Tout le niveau actuel des conseils d'achat";
            }
            else if (sl == SystemLanguage.Japanese)
            {
                return "購入のヒントのすべての現在のレベル";
            }
            else if (sl == SystemLanguage.Russian)
            {
                return "Текущий уровень советы покупки";
            }
            else
                return "Buy all tips in this level";
        }
        /// <summary>
        /// Each Chinese value has its own branch, but Chinese and ChineseSimplified return the same
        /// text. A language that matches no branch leaves the chain and reaches the final return
        /// below it.
        /// </summary>
        public static string GetReStoreText()
        {
            if (sl == SystemLanguage.Chinese)
            {
                return "恢复购买";
            }
            else if (sl == SystemLanguage.ChineseSimplified)
            {
                return "恢复购买";
            }
            else if (sl == SystemLanguage.ChineseTraditional)
            {
                return "恢復購買";
            }
            else if (sl == SystemLanguage.German)
            {
                return "wiederherstellen";
            }
            else if (sl == SystemLanguage.Korean)
            {
                return "복원";
            }
            else if (sl == SystemLanguage.French)
            {
                return "restaurer";
            }
            else if (sl == SystemLanguage.Japanese)
            {
                return "後で復元";
            }
            else if (sl == SystemLanguage.Russian)
            {
                return "ребай";
            }
            return "Restore Purchase";
        }
        /// <summary>
        /// Has no Russian branch, so a Russian system language gets the English text here while
        /// LevelTips gives it Russian. The three Chinese branches split into two strings:
        /// ChineseTraditional differs from the other two.
        /// </summary>
        public static string WatchTipsWithCoins()
        {
            if (sl == SystemLanguage.Chinese)
            {
                return "查看提示";
            }
            else if (sl == SystemLanguage.ChineseSimplified)
            {
                return "查看提示";
            }
            else if (sl == SystemLanguage.ChineseTraditional)
            {
                return "查看攻略";
            }
            else if (sl == SystemLanguage.German)
            {
                return "Raiders anzeigen";
            }
            else if (sl == SystemLanguage.Korean)
            {
                return "해적보기";
            }
            else if (sl == SystemLanguage.French)
            {
                return "Voir Raiders";
            }
            else if (sl == SystemLanguage.Japanese)
            {
                return "レイダースを見る";
            }

            else
                return "View Raiders";
        }
        /// <summary>
        /// Eight named languages are tested before the English default. With sl equal to French,
        /// the sixth test matches and the remaining Japanese and Russian tests are never evaluated.
        /// </summary>
        public static string GetPurchaseText()
        {
            if (sl == SystemLanguage.Chinese)
            {
                return "购买";
            }
            else if (sl == SystemLanguage.ChineseSimplified)
            {
                return "购买";
            }
            else if (sl == SystemLanguage.ChineseTraditional)
            {
                return "購買";
            }
            else if (sl == SystemLanguage.German)
            {
                return "Kauf";
            }
            else if (sl == SystemLanguage.Korean)
            {
                return "복원";
            }
            else if (sl == SystemLanguage.French)
            {
                return "achat";
            }
            else if (sl == SystemLanguage.Japanese)
            {
                return "購入";
            }
            else if (sl == SystemLanguage.Russian)
            {
                return "купить";
            }
            return "Buy";
        }
        /// <summary>
        /// All three Chinese values return identical text from separate branches, so editing one
        /// branch leaves the other two unchanged. All eight named languages have a branch.
        /// </summary>
        public static string GetCheckText()
        {
            if (sl == SystemLanguage.Chinese)
            {
                return "查看";
            }
            else if (sl == SystemLanguage.ChineseSimplified)
            {
                return "查看";
            }
            else if (sl == SystemLanguage.ChineseTraditional)
            {
                return "查看";
            }
            else if (sl == SystemLanguage.German)
            {
                return "Ansicht";
            }
            else if (sl == SystemLanguage.Korean)
            {
                return "전망";
            }
            else if (sl == SystemLanguage.French)
            {
                return "vue";
            }
            else if (sl == SystemLanguage.Japanese)
            {
                return "ビュー";
            }
            else if (sl == SystemLanguage.Russian)
            {
                return "вид";
            }

            else
                return "View";
        }
        /// <summary>
        /// Russian is not listed, so it falls back to English. Chinese and ChineseSimplified share
        /// a string, while ChineseTraditional has its own.
        /// </summary>
        public static string AllMainTips()
        {
            if (sl == SystemLanguage.Chinese)
            {
                return "所有主线攻略";
            }
            else if (sl == SystemLanguage.ChineseSimplified)
            {
                return "所有主线攻略";
            }
            else if (sl == SystemLanguage.ChineseTraditional)
            {
                return "所有主線攻略";
            }
            else if (sl == SystemLanguage.German)
            {
                return "Alle Hauptlinie Raiders";
            }
            else if (sl == SystemLanguage.Korean)
            {
                return "모든 메인 라인 해적";
            }
            else if (sl == SystemLanguage.French)
            {
                return "Tous les raiders de la ligne principale";
            }
            else if (sl == SystemLanguage.Japanese)
            {
                return "すべてのメインラインレイダース";
            }
            else
                return "All the main line Raiders";
        }
        /// <summary>
        /// Uses the same language set as AllMainTips: three Chinese branches returning one string,
        /// German, Korean, French and Japanese, then English for everything else including Russian.
        /// </summary>
        public static string AllTips()
        {
            if (sl == SystemLanguage.Chinese)
            {
                return "所有攻略";
            }
            else if (sl == SystemLanguage.ChineseSimplified)
            {
                return "所有攻略";
            }
            else if (sl == SystemLanguage.ChineseTraditional)
            {
                return "所有攻略";
            }
            else if (sl == SystemLanguage.German)
            {
                return "Alle Räuber";
            }
            else if (sl == SystemLanguage.Korean)
            {
                return "모든 해적";
            }
            else if (sl == SystemLanguage.French)
            {
                return "Tous les Raiders";
            }
            else if (sl == SystemLanguage.Japanese)
            {
                return "すべてのレイダース";
            }
            else
                return "All Raiders";
        }
        /// <summary>
        /// ChineseTraditional has its own text, unlike the two other Chinese values, which share
        /// one. Russian has no branch and gets English.
        /// </summary>
        public static string NowTips()
        {
            if (sl == SystemLanguage.Chinese)
            {
                return "当前提示";
            }
            else if (sl == SystemLanguage.ChineseSimplified)
            {
                return "当前提示";
            }
            else if (sl == SystemLanguage.ChineseTraditional)
            {
                return "當前場景提示";
            }
            else if (sl == SystemLanguage.German)
            {
                return "Die aktuelle Szene-Tipps";
            }
            else if (sl == SystemLanguage.Korean)
            {
                return "현재 장면 팁";
            }
            else if (sl == SystemLanguage.French)
            {
                return "Les Conseils de la scène en cours";
            }
            else if (sl == SystemLanguage.Japanese)
            {
                return "現在のシーンのヒント";
            }
            else
                return "Tips of the current scene";
        }
        /// <summary>
        /// Has a Russian branch placed before Japanese. The order of the tests does not affect the
        /// result, because each test checks a single enum value and at most one can match.
        /// </summary>
        public static string OtherTips()
        {
            if (sl == SystemLanguage.Chinese)
            {
                return "支线提示";
            }
            else if (sl == SystemLanguage.ChineseSimplified)
            {
                return "支线提示";
            }
            else if (sl == SystemLanguage.ChineseTraditional)
            {
                return "支線提示";
            }
            else if (sl == SystemLanguage.German)
            {
                return "Zweigspitzen";
            }
            else if (sl == SystemLanguage.Korean)
            {
                return "지점 팁";
            }
            else if (sl == SystemLanguage.French)
            {
                return "Conseils de la branche";
            }
            else if (sl == SystemLanguage.Russian)
            {
                return "Советы отделения";
            }
            else if (sl == SystemLanguage.Japanese)
            {
                return "支店のヒント";
            }
            else
                return "Extension Tips";
        }
        /// <summary>
        /// Covers all eight named languages plus the English default, tested in the order Chinese,
        /// ChineseSimplified, ChineseTraditional, German, Korean, French, Japanese, Russian.
        /// </summary>
        public static string GetFreeTipsText()
        {
            if (sl == SystemLanguage.Chinese)
            {
                return "免费提示";
            }
            else if (sl == SystemLanguage.ChineseSimplified)
            {
                return "免费提示";
            }
            else if (sl == SystemLanguage.ChineseTraditional)
            {
                return "免費提示";
            }
            else if (sl == SystemLanguage.German)
            {
                return "Kostenlose Tipps";
            }
            else if (sl == SystemLanguage.Korean)
            {
                return "무료 팁";
            }
            else if (sl == SystemLanguage.French)
            {
                return "Conseils gratuits";
            }
            else if (sl == SystemLanguage.Japanese)
            {
                return "無料のヒント";
            }
            else if (sl == SystemLanguage.Russian)
            {
                return "Бесплатные советы";
            }
            else
                return "Free Tips";
        }
        /// <summary>
        /// An instance method, so callers need a Language object, as in new Language().GetPJT(). It
        /// still reads the static sl, so every instance returns the same text for the same
        /// language.
        /// </summary>
        public string GetPJT()
        {
            if (sl == SystemLanguage.Chinese)
            {
                return "给五星好评看免费提示";
            }
            else if (sl == SystemLanguage.ChineseSimplified)
            {
                return "给五星好评看免费提示";
            }
            else if (sl == SystemLanguage.ChineseTraditional)
            {
                return "給五星好評看免費提示";
            }
            else if (sl == SystemLanguage.German)
            {
                return "Fünf-Sterne-Lob ,Siehe kostenlose Tipps";
            }
            else if (sl == SystemLanguage.Korean)
            {
                return "다섯 성급 칭찬 , 무료 도움말을 참조";
            }
            else if (sl == SystemLanguage.French)
            {
                return "éloges Cinq étoiles , Voir conseils gratuits";
            }
            else if (sl == SystemLanguage.Japanese)
            {
                return "五つ星の賞賛,無料のヒントを参照してください。";
            }
            else if (sl == SystemLanguage.Russian)
            {
                return "Пятизвездочный похвалы，Смотрите бесплатные советы";
            }
            else
                return "Please give us a five-star rating to get the free tips";
        }
        /// <summary>
        /// Also an instance method over the static sl. The German branch and the English default
        /// return the same word, so for German the result is identical to the fallback.
        /// </summary>
        public string GetGoldText()
        {
            if (sl == SystemLanguage.Chinese)
            {
                return "金币";
            }
            else if (sl == SystemLanguage.ChineseSimplified)
            {
                return "金币";
            }
            else if (sl == SystemLanguage.ChineseTraditional)
            {
                return "金幣";
            }
            else if (sl == SystemLanguage.German)
            {
                return "Gold";
            }
            else if (sl == SystemLanguage.Korean)
            {
                return "금";
            }
            else if (sl == SystemLanguage.French)
            {
                return "or";
            }
            else if (sl == SystemLanguage.Japanese)
            {
                return "貨幣";
            }
            else if (sl == SystemLanguage.Russian)
            {
                return "богатство";
            }
            else
                return "Gold";
        }
        /// <summary>
        /// Reassigns sl from Application.systemLanguage before testing. This call, and every later
        /// call to any method, then uses the value read at this moment rather than the one from
        /// class initialisation. Russian has no branch here and gets English.
        /// </summary>
        public static string PJToGetCoins()
        {
            sl = Application.systemLanguage;
            if (sl == SystemLanguage.Chinese)
            {
                return "给五星好评送5金币";
            }
            else if (sl == SystemLanguage.ChineseSimplified)
            {
                return "给五星好评送5金币";
            }
            else if (sl == SystemLanguage.ChineseTraditional)
            {
                return "給五星好評送5金幣";
            }
            else if (sl == SystemLanguage.German)
            {
                return "Um das Fünf-Sterne-Lob zu senden 5 Goldmünzen";
            }
            else if (sl == SystemLanguage.Korean)
            {
                return "5 금화를 보내 5 성급 칭찬에";
            }
            else if (sl == SystemLanguage.French)
            {
                return "À la louange cinq étoiles pour envoyer 5 pièces d'or";
            }
            else if (sl == SystemLanguage.Japanese)
            {
                return "5つの金のコインを送るために5つ星の賞賛に";
            }
            else
                return "To the five-star praise you will get 5 gold coins";
        }
        /// <summary>
        /// Also refreshes sl first. Unlike PJToGetCoins it has a Russian branch, so all eight named
        /// languages are covered before the English default.
        /// </summary>
        public static string GetEachTipsText()
        {
            sl = Application.systemLanguage;
            if (sl == SystemLanguage.Chinese)
            {
                return "五个金币可以解锁一页提示";
            }
            else if (sl == SystemLanguage.ChineseSimplified)
            {
                return "五个金币可以解锁一页提示";
            }
            else if (sl == SystemLanguage.ChineseTraditional)
            {
                return "五個金幣可以解鎖一頁提示";
            }
            else if (sl == SystemLanguage.German)
            {
                return "Die Freischaltung jeder Seite erfordert 5 Goldmünzen";
            }
            else if (sl == SystemLanguage.Korean)
            {
                return "각 페이지의 잠금을 해제하려면 5 개의 금화가 필요합니다.";
            }
            else if (sl == SystemLanguage.French)
            {
                return "Débloquer chaque page nécessite 5 pièces d'or";
            }
            else if (sl == SystemLanguage.Japanese)
            {
                return "各ページのロックを解除するには5個の金貨が必要です";
            }
            else if (sl == SystemLanguage.Russian)
            {
                return "5 золото отпереть один подсказка";
            }
            else
                return "Each tips can be unlocked with 5 gold coins";
        }
        /// <summary>
        /// Refreshes sl, then tells apart only the Chinese values and Japanese. German, Korean,
        /// French and Russian all receive the English text.
        /// </summary>
        public static string PJToIfYouLike()
        {
            sl = Application.systemLanguage;
            if (sl == SystemLanguage.Chinese)
            {
                return "点此评价游戏";
            }
            else if (sl == SystemLanguage.ChineseSimplified)
            {
                return "点此评价游戏";
            }
            else if (sl == SystemLanguage.ChineseTraditional)
            {
                return "點擊此處評價遊戲";
            }
            else if (sl == SystemLanguage.Japanese)
            {
                return "ここをクリック";
            }
            else
                return "Click to give a rating";
        }
        /// <summary>
        /// Refreshes sl, then tests all eight named languages in turn. Russian passes through seven
        /// failed tests before matching the last branch.
        /// </summary>
        public static string GetVedioRewardText()
        {
            sl = Application.systemLanguage;
            if (sl == SystemLanguage.Chinese)
            {
                return "看视频可获得奖励";
            }
            else if (sl == SystemLanguage.ChineseSimplified)
            {
                return "看视频可获得奖励";
            }
            else if (sl == SystemLanguage.ChineseTraditional)
            {
                return "看視頻可獲得獎勵";
            }
            else if (sl == SystemLanguage.German)
            {
                return "Sehen Sie sich das Video Anreize";
            }
            else if (sl == SystemLanguage.Korean)
            {
                return "비디오 가능한 인센티브를보기";
            }
            else if (sl == SystemLanguage.French)
            {
                return "Regardez les incitations disponibles vidéo";
            }
            else if (sl == SystemLanguage.Japanese)
            {
                return "ビデオ可能なインセンティブを見ます";
            }
            else if (sl == SystemLanguage.Russian)
            {
                return "Смотрите видео доступные стимулы";
            }
            else
                return "Watch the video to get rewards";
        }
        /// <summary>
        /// Refreshes sl. Russian has no branch here, so it returns English even though
        /// GetVedioRewardText gives it Russian text.
        /// </summary>
        public static string GetVedioRewardText3()
        {
            sl = Application.systemLanguage;
            if (sl == SystemLanguage.Chinese)
            {
                return "看视频并下载游戏获得双倍奖励";
            }
            else if (sl == SystemLanguage.ChineseSimplified)
            {
                return "看视频并下载游戏获得双倍奖励";
            }
            else if (sl == SystemLanguage.ChineseTraditional)
            {
                return "看視頻並下載遊戲獲得雙倍獎勵";
            }
            else if (sl == SystemLanguage.German)
            {
                return "Sehen Sie das Video und laden Sie das Spiel eine doppelte Belohnung zu erhalten";
            }
            else if (sl == SystemLanguage.Korean)
            {
                return "동영상보기 및 이중 보상을 얻을 수있는 게임을 다운로드";
            }
            else if (sl == SystemLanguage.French)
            {
                return "Regardez la vidéo et télécharger le jeu pour obtenir une double récompense";
            }
            else if (sl == SystemLanguage.Japanese)
            {
                return "ビデオを見ると二重の報酬を得るためにゲームをダウンロード";
            }
            else
                return "Watch the video and download the game to get double reward";
        }
        /// <summary>
        /// Refreshes sl before choosing. Because the method is static, it can be called without a
        /// Language object. Russian falls back to English.
        /// </summary>
        public static string ADNotReady()
        {
            sl = Application.systemLanguage;
            if (sl == SystemLanguage.Chinese)
            {
                return "广告尚未准备好，请稍等片刻";
            }
            else if (sl == SystemLanguage.ChineseSimplified)
            {
                return "广告尚未准备好，请稍等片刻";
            }
            else if (sl == SystemLanguage.ChineseTraditional)
            {
                return "廣告尚未準備好，請稍等片刻";
            }
            else if (sl == SystemLanguage.German)
            {
                return "Werbung ist noch nicht bereit, bitte warten";
            }
            else if (sl == SystemLanguage.Korean)
            {
                return "광고는 아직 준비가되지 않았 기다려주십시오";
            }
            else if (sl == SystemLanguage.French)
            {
                return "La publicité est pas encore prêt, s'il vous plaît attendre";
            }
            else if (sl == SystemLanguage.Japanese)
            {
                return "広告はまだ準備ができていない、しばらくお待ちください";
            }
            else
                return "Advertisement is not ready,please wait for a while";
        }
        /// <summary>
        /// An instance method that does not refresh sl, so it uses the value stored by the
        /// initializer or by the last refreshing method called. Russian is not listed and gets
        /// English.
        /// </summary>
        public string TimesOut()
        {
            if (sl == SystemLanguage.Chinese)
            {
                return "观看视频广告的次数已经用完了。";
            }
            else if (sl == SystemLanguage.ChineseSimplified)
            {
                return "观看视频广告的次数已经用完了。";
            }
            else if (sl == SystemLanguage.ChineseTraditional)
            {
                return "觀看視頻廣告的次數已經用完了。";
            }
            else if (sl == SystemLanguage.German)
            {
                return "Die Anzahl der Beobachtungsvideos AD wurde ausgelaufen.";
            }
            else if (sl == SystemLanguage.Korean)
            {
                return "동영상 시청 횟수가 다되었습니다.";
            }
            else if (sl == SystemLanguage.French)
            {
                return "Le nombre de fois de regarder la vidéo AD a été épuisé.";
            }
            else if (sl == SystemLanguage.Japanese)
            {
                return "ビデオADの視聴回数がなくなった。";
            }
            else
                return "The number of times of watching video AD has been run out.";
        }
        /// <summary>
        /// An instance method covering only the Chinese values, German and Japanese. Korean, French
        /// and Russian get English.
        /// </summary>
        public string UnlockLevelText()
        {
            if (sl == SystemLanguage.Chinese)
            {
                return "提前解锁";
            }
            else if (sl == SystemLanguage.ChineseSimplified)
            {
                return "提前解锁";
            }
            else if (sl == SystemLanguage.ChineseTraditional)
            {
                return "提前解鎖";
            }
            else if (sl == SystemLanguage.German)
            {
                return "Schalte Voraus";
            }
            else if (sl == SystemLanguage.Japanese)
            {
                return "アンロック";
            }
            else
                return "Unlock";
        }
        /// <summary>
        /// An instance method with Chinese and Japanese branches only. Every other language, German
        /// included, returns the English text.
        /// </summary>
        public string UnlockBeforeText()
        {
            if (sl == SystemLanguage.Chinese)
            {
                return "请先完成上一关内容";
            }
            else if (sl == SystemLanguage.ChineseSimplified)
            {
                return "请先完成上一关内容";
            }
            else if (sl == SystemLanguage.ChineseTraditional)
            {
                return "請先完成上一關內容";
            }
            else if (sl == SystemLanguage.Japanese)
            {
                return "先の完成で関内容";
            }
            else
                return "Please finish the previous level";
        }
        /// <summary>
        /// An instance method. Chinese and ChineseSimplified share a string, ChineseTraditional and
        /// Japanese have their own, and anything else gets English.
        /// </summary>
        public string EscapePJT()
        {
            if (sl == SystemLanguage.Chinese)
            {
                return "感谢您下载我的游戏，您可以点击下方的按钮进行评价";
            }
            else if (sl == SystemLanguage.ChineseSimplified)
            {
                return "感谢您下载我的游戏，您可以点击下方的按钮进行评价";
            }
            else if (sl == SystemLanguage.ChineseTraditional)
            {
                return "感謝您下載我的遊戲，您可以點擊下方的按鈕進行評價";
            }
            else if (sl == SystemLanguage.Japanese)
            {
                return "私のゲームをダウンロードいただきありがとうございます、あなたは評価するために、下のボタンをクリックすることができます";
            }
            else
                return "Thank you for downloading my game, you can click on the button below to evaluate";
        }
        /// <summary>
        /// An instance method with the same four-way split as EscapePJT: a shared
        /// Chinese/ChineseSimplified string, ChineseTraditional, Japanese, then English.
        /// </summary>
        public string YouWillGet()
        {
            if (sl == SystemLanguage.Chinese)
            {
                return "您将获得：";
            }
            else if (sl == SystemLanguage.ChineseSimplified)
            {
                return "您将获得：";
            }
            else if (sl == SystemLanguage.ChineseTraditional)
            {
                return "您將獲得";
            }
            else if (sl == SystemLanguage.Japanese)
            {
                return "報酬：";
            }
            else
                return "You will get:";
        }
        /// <summary>
        /// Static and does not refresh sl. Only the Chinese variants and Japanese are told apart
        /// before the English fallback.
        /// </summary>
        public static string GetCoins()
        {
            if (sl == SystemLanguage.Chinese)
            {
                return "获取金币";
            }
            else if (sl == SystemLanguage.ChineseSimplified)
            {
                return "获取金币";
            }
            else if (sl == SystemLanguage.ChineseTraditional)
            {
                return "獲取金幣";
            }
            else if (sl == SystemLanguage.Japanese)
            {
                return "金を得る";
            }
            else
                return "Get coins";
        }
        /// <summary>
        /// The Japanese branch returns the same text as the default, so only the Chinese values
        /// change the result.
        /// </summary>
        public static string GetSkip()
        {
            if (sl == SystemLanguage.Chinese)
            {
                return "跳过";
            }
            else if (sl == SystemLanguage.ChineseSimplified)
            {
                return "跳过";
            }
            else if (sl == SystemLanguage.ChineseTraditional)
            {
                return "跳過";
            }
            else if (sl == SystemLanguage.Japanese)
            {
				return "Skip";
			}
            else
                return "Skip";
        }
        /// <summary>
        /// All three Chinese values return the same string from separate branches. Japanese has its
        /// own string, and the rest get English.
        /// </summary>
        public static string Tips1()
        {
            if (sl == SystemLanguage.Chinese)
            {
                return "第一部分提示";
            }
            else if (sl == SystemLanguage.ChineseSimplified)
            {
                return "第一部分提示";
            }
            else if (sl == SystemLanguage.ChineseTraditional)
            {
                return "第一部分提示";
            }
            else if (sl == SystemLanguage.Japanese)
            {
				return "最初の部分のヒント";
			}
            else
                return "The first part tips";
        }
        /// <summary>
        /// The second of three numbered labels. ChineseTraditional returns a different string from
        /// the other two Chinese values; Japanese and English follow.
        /// </summary>
        public static string Tips2()
        {
            if (sl == SystemLanguage.Chinese)
            {
                return "第二部分提示";
            }
            else if (sl == SystemLanguage.ChineseSimplified)
            {
                return "第二部分提示";
            }
            else if (sl == SystemLanguage.ChineseTraditional)
            {
                return "第贰部分提示";
            }
            else if (sl == SystemLanguage.Japanese)
            {
                return "第2部のヒント";
            }
            else
                return "The second part tips";
        }
        /// <summary>
        /// Mirrors Tips2 for the third label, with the same language branches and English fallback.
        /// </summary>
        public static string Tips3()
        {
            if (sl == SystemLanguage.Chinese)
            {
                return "第三部分提示";
            }
            else if (sl == SystemLanguage.ChineseSimplified)
            {
                return "第三部分提示";
            }
            else if (sl == SystemLanguage.ChineseTraditional)
            {
                return "第叁部分提示";
            }
            else if (sl == SystemLanguage.Japanese)
            {
                return "第3部のヒント";
            }
            else
                return "The third part tips";
        }
        /// <summary>
        /// Returns the longer confirmation text. ClearData further down returns the short label,
        /// and both test the same languages: the Chinese values, then Japanese.
        /// </summary>
        public static string ClearDate()
        {
            if (sl == SystemLanguage.Chinese)
            {
                return "是否清除游戏数据，不可恢复！";
            }
            else if (sl == SystemLanguage.ChineseSimplified)
            {
                return "是否清除游戏数据，不可恢复！";
            }
            else if (sl == SystemLanguage.ChineseTraditional)
            {
                return "是否清除遊戲數據，不可恢復！";
            }
            else if (sl == SystemLanguage.Japanese)
            {
                return "ゲームデータをクリアするかどうか、復元することはできません！";
            }
            else
                return "Are you sure you want to clear the data which is not restorable?";
        }
        /// <summary>
        /// All Chinese values give identical text, while Japanese and the English default each
        /// differ.
        /// </summary>
        public static string FirstCharge()
        {
            if (sl == SystemLanguage.Chinese)
            {
                return "首充";
            }
            else if (sl == SystemLanguage.ChineseSimplified)
            {
                return "首充";
            }
            else if (sl == SystemLanguage.ChineseTraditional)
            {
                return "首充";
            }
            else if (sl == SystemLanguage.Japanese)
            {
                return "最初のチャージ";
            }
            else
                return "First charge";
        }
        /// <summary>
        /// Same branch layout as FirstCharge: three Chinese branches with one string, Japanese,
        /// then English.
        /// </summary>
        public static string ChaoZhi()
        {
            if (sl == SystemLanguage.Chinese)
            {
                return "超值";
            }
            else if (sl == SystemLanguage.ChineseSimplified)
            {
                return "超值";
            }
            else if (sl == SystemLanguage.ChineseTraditional)
            {
                return "超值";
            }
            else if (sl == SystemLanguage.Japanese)
            {
                return "値";
            }
            else
                return "Value";
        }
        /// <summary>
        /// All three Chinese branches, ChineseTraditional included, return one identical string.
        /// Japanese has its own, and everything else gets English.
        /// </summary>
        public static string BackToMenu()
        {
            if (sl == SystemLanguage.Chinese)
            {
                return "点击返回首页";
            }
            else if (sl == SystemLanguage.ChineseSimplified)
            {
                return "点击返回首页";
            }
            else if (sl == SystemLanguage.ChineseTraditional)
            {
                return "点击返回首页";
            }
            else if (sl == SystemLanguage.Japanese)
            {
                return "ホームページに戻る";
            }
            else
                return "Click back to menu";
        }
        /// <summary>
        /// The three Chinese branches share one string. Japanese has its own, and every other
        /// language gets English.
        /// </summary>
        public static string ClearData()
        {
            if (sl == SystemLanguage.Chinese)
            {
                return "清除数据";
            }
            else if (sl == SystemLanguage.ChineseSimplified)
            {
                return "清除数据";
            }
            else if (sl == SystemLanguage.ChineseTraditional)
            {
                return "清除数据";
            }
            else if (sl == SystemLanguage.Japanese)
            {
                return "ゲームをリセットする";
            }
            else
                return "Clear data";
        }
    }
}
